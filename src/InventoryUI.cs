/*
 * Shows items in the fixed slot children under Slots. slotData is kept in the same order as the
 * container's list and the slots' sibling order. SetItem redraws a slot only when its type changes
 * and otherwise updates just the count. RemoveItem clears the slot and moves both its object and
 * its SlotData to the end, so later items shift down by one in both. The selected slot's sibling
 * index picks the description text.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class InventoryUI : MonoBehaviour
{
	private class SlotData
	{
		public Image image;
		public Text amount;
		public string typeID;

		public SlotData(Image image, Text amount)
		{
			this.image = image;
			this.amount = amount;
		}

		public void SetData(Sprite sprite, int amount, string typeID)
		{
			image.gameObject.SetActive(sprite != null);
			image.sprite = sprite;
			UpdateAmount(amount);
			this.typeID = typeID;
		}
		public void UpdateAmount(int amount)
		{
			// Counts show only above one, so for amounts 1 and 0 the label is hidden and cleared.
			this.amount.gameObject.SetActive(amount > 1);
			this.amount.text = amount > 1 ? amount.ToString() : null;
		}
		public void Clear()
		{
			SetData(null, 0, null);
		}
		public Transform parent { get { return image.transform.parent; } }
		public bool isEmpty { get { return typeID == null; } }
	}

	private List<SlotData> slotData;
	private Text description;
	private int slotsAmount;

	private GameObject selectedSlot;
	private const string noItemsText = "В инвентаре пусто.";

	public void Initialize()
	{
		description = transform.FindChild("Description").gameObject.GetComponent<Text>();

		Transform slotsTransform = transform.FindChild("Slots");
		slotsAmount = slotsTransform.childCount;
		slotData = new List<SlotData>();

		for (int i = 0; i < slotsAmount; ++i)
		{
			Transform slot = slotsTransform.GetChild(i);
			Image image  = slot.GetChild(0).GetComponent<Image>();
			Text amount = slot.GetChild(1).GetComponent<Text>();
			
			slotData.Add(new SlotData(image, amount));
		}
		
		UpdateDescription();
	}
	public void SetItem(string typeID, int amount, int index)
	{
		// A new or different type replaces the slot contents; the same type only updates the
		// count. For example, adding a second stackable item at index 2 just sets that label to 2.
		if (slotData[index].typeID == null  || !slotData[index].typeID.Equals(typeID))
		{
			DeselectCurrentIfIndex(index);
			slotData[index].SetData(InventoryController.instance.itemsCatalog[typeID].sprite, amount, typeID);
			UpdateDescription();
		}
		else
		{
			slotData[index].UpdateAmount(amount);
		}
	}
	public void RemoveItem(int index)
	{
		DeselectCurrentIfIndex(index);
		
		slotData[index].Clear();
		
		// Moving the slot object and its SlotData to the end keeps both orders aligned: removing
		// index 1 from slots A, B, C, D leaves A, C, D, B, with B now empty.
		slotData[index].parent.SetSiblingIndex(slotsAmount - 1);
		
		SlotData removeData = slotData[index];
		slotData.RemoveAt(index);
		slotData.Add(removeData);
		
		UpdateDescription();
	}
	private void DeselectCurrentIfIndex(int index)
	{
		// Matching is by sibling index, so this has to run before the removed slot is moved to the
		// end.
		if (selectedSlot != null && selectedSlot.transform.GetSiblingIndex() == index)
		{
			selectedSlot.GetComponent<Button>().interactable = true;
			selectedSlot = null;
		}
	}
	public void SlotClicked(GameObject slot)
	{
		int index = slot.transform.GetSiblingIndex();
		if (slotData[index].isEmpty) return;

		if (selectedSlot != null)
		{
			selectedSlot.GetComponent<Button>().interactable = true;
		}
		selectedSlot = slot;
		selectedSlot.GetComponent<Button>().interactable = false;

		UpdateDescription();
	}
	private void UpdateDescription()
	{
		if (!InventoryController.instance.hasItems)
		{
			description.gameObject.SetActive(true);
			description.text = noItemsText;
			return;
		}

		if (selectedSlot == null)
		{
			description.gameObject.SetActive(false);
			description.text = null;
			return;
		}

		description.gameObject.SetActive(true);
		int index = selectedSlot.transform.GetSiblingIndex();
		string typeID = slotData[index].typeID;
		description.text = InventoryController.instance.itemsCatalog[typeID].description;
	}
}
