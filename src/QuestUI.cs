/*
 * Lists taken quests as slot objects under questList and keeps ids in the same order as
 * questList's children, so a slot's child index maps to its id. Clicking a slot selects it and
 * shows its catalog description. Removing a slot clears the description if that slot was selected.
 * Only ids are saved; on load each id gets a new slot.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class QuestUI : MonoBehaviour, ISavable
{
	public GameObject questSlot;
	public Transform questList;
	public GameObject pane;
	public Text noQuestsText;
	public Text description;

	private Button curentQuest;

	private List<string> ids;

	private void Awake()
	{
		ids = new List<string>();
		description.text = null;
	}

	public void QuestClicked(QuestSlot slot)
	{
		// The previous selection's button is re-enabled before the new one is locked, so at most
		// one slot is non-interactable.
		if (curentQuest != null)
		{
			curentQuest.interactable = true;
		}
		curentQuest = slot.gameObject.GetComponent<Button>();
		curentQuest.interactable = false;
		
		description.text = catalog[slot.id].description;
	}
	public void Remove(string id)
	{
		int index = ids.IndexOf(id);
		GameObject slot = questList.GetChild(index).gameObject;	

		if (curentQuest != null && slot == curentQuest.gameObject)
		{
			description.text = null;
		}

		ids.RemoveAt(index);
		// Destroy is deferred to the end of the frame, so the slot leaves questList at once to keep
		// child indices in line with ids.
		slot.transform.SetParent(null);
		Destroy(slot);	
	
		UpdateNoQuestsText();
	}
	public void Append(string id)
	{
		InstantiateSlot(id);
		ids.Add(id);

		UpdateNoQuestsText();
	}
	private void UpdateNoQuestsText()
	{
		noQuestsText.gameObject.SetActive(ids == null || ids.Count == 0);
	}
	private void InstantiateSlot(string id)
	{
		GameObject slotObject = Instantiate(questSlot);
		QuestSlot slot = slotObject.GetComponent<QuestSlot>();
		QuestDesc desc = catalog[id];
		slot.Initialize(this, id, desc.title, desc.sprite);
		slotObject.transform.SetParent(questList, false);
	}

	private Dictionary<string, QuestDesc> catalog
	{
		get
		{
			return QuestController.instance.questsCatalog;
		}
	}

	void ISavable.SetLoadData(object loadData)
	{
		// Replaces ids with the loaded list and adds slots after any existing ones, so questList
		// must start empty for child indices to stay aligned with ids.
		ids = (List<string>)loadData;
		foreach (string id in ids)
		{
			InstantiateSlot(id);
		}
		UpdateNoQuestsText();
	}
	object ISavable.GetSaveData()
	{
		return ids;
	}
	string ISavable.SaveKey()
	{
		return "Quest UI";
	}
}
