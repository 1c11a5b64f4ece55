/*
 * Holds the player's list of Item entries and returns the list index touched by each change so the
 * UI can update the matching slot. Stackable types share one entry whose amount grows; other types
 * get a new entry per add. Initialize must run first, since it takes the catalog and creates the
 * list. Saving hands out, and loading takes in, the list object itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InventoryContainer : MonoBehaviour, ISavable
{
	public List<Item> items { get; private set; } 
	
	private Dictionary<string, ItemDesc> itemsCatalog;
	
	public void Initialize()
	{
		itemsCatalog = InventoryController.instance.itemsCatalog;
		items = new List<Item>();
	}
	public int AddItem(string typeID, out int amount)
	{
		if (itemsCatalog[typeID].stackable)
		{
			int index = items.FindIndex(item => item.typeID.Equals(typeID));		
			if (index >= 0)
			{
				items[index].amount++;
				amount = items[index].amount;
				return index;
			}
		}
		items.Add(new Item(typeID));
		amount = 1;
		return items.Count - 1;
	}
	public int RemoveItem(string typeID)
	{
		// FindIndex gives -1 when the type is absent, and RemoveAt(-1) throws
		// ArgumentOutOfRangeException; ReplaceItem's indexer behaves the same way.
		int index = items.FindIndex(item => item.typeID.Equals(typeID));
		items.RemoveAt(index);
		return index;
    }
	public int ReplaceItem(string typeIDfrom, string typeIDto)
	{
		int index = items.FindIndex(item => item.typeID.Equals(typeIDfrom));
		items[index] = new Item(typeIDto);
		return index;
	}
	public int ItemAmount(string typeID)
	{
		Item item = items.Find(item_ => item_.typeID.Equals(typeID));
		if (item != null) return item.amount;
		return 0;
	}
	public bool hasItem(string typeID)
	{
		return items.Find(item => item.typeID.Equals(typeID)) != null;
	}
	public bool isEmpty { get { return items.Count == 0; } }
	
	object ISavable.GetSaveData()
	{
		return items;
	}
	void ISavable.SetLoadData(object loadData)
	{
		items = (List<Item>)loadData;
	}
	string ISavable.SaveKey()
	{
		return "InventoryContainer";
	}
}
