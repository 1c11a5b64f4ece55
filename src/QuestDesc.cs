using UnityEngine;

/// <summary>
/// Catalog entry for one quest, loaded from the Quests resource.
/// </summary>
public class QuestDesc
{
	public string id;
	public string title;
	public Sprite sprite;
	public string description;
}
