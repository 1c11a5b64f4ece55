/*
 * Loads quest descriptions from the Quests JSON resource into questsCatalog, pairing each by name
 * with a sprite from QuestPics. Quest actions go to QuestContainer for state and to QuestUI for
 * the listed slots. Taking a quest adds a slot and completing one removes it. As a journal tab, it
 * shows or hides the quest UI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class QuestController : Singleton<QuestController>, IJournal
{
	/// <summary>
	/// This private Quest only mirrors the JSON shape for JsonUtility and hides the runtime Quest
	/// class inside this type.
	/// </summary>
	[Serializable]
	private class Quest
	{
		public string id;
		public string title;
		public string picname;
		public string description;
	}
	private class QuestsDescList
	{
		public Quest[] quests;
	}

	public QuestContainer questsContainer;
	public QuestUI questUI;
	public Dictionary<string, QuestDesc> questsCatalog = new Dictionary<string, QuestDesc>();

	protected override void Awake()
	{
		base.Awake();

		Sprite[] sprites = Resources.LoadAll<Sprite>("QuestPics");
		string data = Resources.Load<TextAsset>("Quests").text;
		QuestsDescList list = JsonUtility.FromJson<QuestsDescList>(data);
	
		foreach (Quest quest in list.quests)
		{
			QuestDesc desc = new QuestDesc();
			desc.id = quest.id;
			desc.title = quest.title;
			desc.sprite = Array.Find(sprites, sprite => sprite.name.Equals(quest.picname));
			desc.description = quest.description;

			questsCatalog[quest.id] = desc;
		}
	}

	#region IJournal implementaion
	void IJournal.SetVisible(bool visible)
	{
		questUI.gameObject.SetActive(visible);
	}
	#endregion

	public void PerformCommand(string command)
	{
		// showcontent is the only recognised command; any other string throws.
		switch (command)
		{
			case "showcontent":
				questsContainer.ShowContent();
				break;
			default:
				throw new Exception("unknown command: " + command);

		}
	}

	public void TakeQuest(string id)
	{
		questsContainer.TakeQuest(id, questsCatalog[id]);
		questUI.Append(id);
    }
	
	public void CompleteQuest(string id)
	{
		questsContainer.CompleteQuest(id);
		questUI.Remove(id);
	}
	
	public void SetState(string id, int state)
	{
		questsContainer.SetState(id, state);
	}
	
	public void AdvanceQuest(string id)
	{
		questsContainer.AdvanceQuest(id);
	}
	public bool QuestClosed(string id)
	{
		return questsContainer.QuestClosed(id);	
	}
	public bool QuestOpened(string id)
	{
		// Opened means taken and not completed. QuestClosed alone also returns false for quests
		// never taken.
		return questsContainer.HasQuest(id) && !questsContainer.QuestClosed(id);
	}
	public bool HasQuest(string id)
	{
		return questsContainer.HasQuest(id);
	}
	public int GetState(string id)
	{
		return questsContainer.GetState(id);
	}
}
