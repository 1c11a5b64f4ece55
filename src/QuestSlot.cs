/*
 * One quest row in the list. Initialize fills its title and picture and links it to QuestUI, which
 * it notifies with itself when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestSlot : MonoBehaviour
{
	public Image image;
	public Text title;

	public string id;
	
	private QuestUI parent;

	private void Awake()
	{
		image.preserveAspect = true;
	}
	public void Clicked()
	{
		parent.QuestClicked(this);
	}
	public void Initialize(QuestUI parent, string id, string title, Sprite sprite)
	{
		this.parent = parent;
		this.id = id;
		this.title.text = title;
		image.sprite = sprite;
	}
}
