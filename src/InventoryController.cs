/*
 * Loads the item catalog from the Items JSON resource, pairing each entry by name with a sprite
 * from ItemsPics. It then initializes the container and UI and mirrors every container change into
 * the UI slot at the returned index. Add, remove and replace throw for type IDs missing from the
 * catalog. Start copies the container's current items into UI slots in list order.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

public class InventoryController : Singleton<InventoryController>, IJournal
{
	public InventoryUI inventoryUI;
	public InventoryContainer inventoryContainer;
	public Dictionary<string, ItemDesc> itemsCatalog = new Dictionary<string, ItemDesc>();

	protected override void Awake()
	{
		base.Awake();

		Sprite[] sprites = Resources.LoadAll<Sprite>("ItemsPics");
		string data = Resources.Load<TextAsset>("Items").text;
		JsonData items = JsonMapper.ToObject(data);

		const string idField = "id";
		const string spriteField = "sprite";
		const string stackableField = "stackable";
		const string descriptionField = "description";

		foreach (JsonData item in items)
		{
			ItemDesc desc = new ItemDesc();
			desc.typeID = (string)item[idField];
			desc.stackable = (bool)item[stackableField];
			desc.description = (string)item[descriptionField];
			string spriteName = (string)item[spriteField];
			// Array.Find returns null when no sprite name matches, and InventoryUI then hides that
			// slot's image.
			desc.sprite = Array.Find(sprites, sprite => sprite.name.Equals(spriteName));
			itemsCatalog[desc.typeID] = desc;
		}

		// The container must be set up before the UI, because the UI's Initialize runs
		// UpdateDescription, which checks the container's items through hasItems.
		inventoryContainer.Initialize();
		inventoryUI.Initialize();
	}

	private void Start()
	{
		for (int i = 0; i < inventoryContainer.items.Count; ++i)
		{
			Item item = inventoryContainer.items[i];
			inventoryUI.SetItem(item.typeID, item.amount, i);
		}
	}

	#region IJournal
	void IJournal.SetVisible(bool visible)
	{
		inventoryUI.gameObject.SetActive(visible);	
	}
	#endregion

	public void AddItem(string typeID)
	{
		if(!itemsCatalog.ContainsKey(typeID))
		{
			throw new Exception("no item named: " + typeID);
		}

		int amount;
		int index = inventoryContainer.AddItem(typeID, out amount);
		inventoryUI.SetItem(typeID, amount, index);
	}
	public void RemoveItem(string typeID)
	{
		if (!itemsCatalog.ContainsKey(typeID))
		{
			throw new Exception("no item named: " + typeID);
		}

		int index = inventoryContainer.RemoveItem(typeID);
		inventoryUI.RemoveItem(index);
	}
	public void ReplaceItem(string typeIDfrom, string typeIDto)
	{
		if (!itemsCatalog.ContainsKey(typeIDfrom) || !itemsCatalog.ContainsKey(typeIDto))
		{
			throw new Exception("no item named: " + typeIDfrom + " or " + typeIDto);
		}

		int index = inventoryContainer.ReplaceItem(typeIDfrom, typeIDto);
		// A replaced entry is a new Item with amount 1, so the slot shows no count.
		inventoryUI.SetItem(typeIDto, 1, index);
	}
	public int ItemAmount(string typeID)
	{
		return inventoryContainer.ItemAmount(typeID);
	}
	public bool HasItem(string typeID)
	{
		return inventoryContainer.hasItem(typeID);
	}
	public bool hasItems
	{
		get
		{
			return !inventoryContainer.isEmpty;
		}
	}
}
