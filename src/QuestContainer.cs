/*
 * Stores taken quests by id, with progress held as a boxed int in Quest.data that starts at 0.
 * Advancing adds one. Completing sets data to null and marks the quest completed. Saving hands out
 * the dictionary itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestContainer : MonoBehaviour, ISavable
{
	private Dictionary<string, Quest> quests;

	private void Awake()
	{
		quests = new Dictionary<string, Quest>();
	}
	
	public void TakeQuest(string id, QuestDesc questDesc)
	{
		Quest quest = new Quest();
		// The stored id comes from the description, while the dictionary key is the id argument.
		quest.id = questDesc.id;
		quest.data = 0;

		quests[id] = quest;
    }
	public bool HasQuest(string id)
	{
		return quests.ContainsKey(id);	
	}
	public int GetState(string id)
	{
		// The cast unboxes data, so after CompleteQuest has set it to null this throws, and an
		// unknown id throws KeyNotFoundException.
		return (int)quests[id].data;
	}
	public void SetState(string id, int state)
	{
		quests[id].data = state;
	}
	public void AdvanceQuest(string id)
	{
		quests[id].data = (int)quests[id].data + 1;
	}
	public void CompleteQuest(string id)
	{
		quests[id].data = null;
		quests[id].completed = true;
	}
	public bool QuestClosed(string id)
	{
		if (!quests.ContainsKey(id)) return false;
		return quests[id].completed;
	}

	public void ShowContent()
	{
		if (quests.Count == 0) print("No quests");
		foreach (KeyValuePair<string, Quest> kvp in quests)
		{
			print("-------------");
			print(kvp.Value);
		}
	}

	object ISavable.GetSaveData()
	{
		return quests;
	}
	void ISavable.SetLoadData(object loadData)
	{
		quests = (Dictionary<string, Quest>)loadData;
	}
	string ISavable.SaveKey()
	{
		return "QuestsContainer";
	}
}
