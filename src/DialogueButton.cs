/*
 * Recolours the button's child Text while the pointer is over it or held down on it, and restores
 * the normal colour when the pointer leaves, is released, or the object is disabled. All five
 * handlers go through one helper that picks one of two fixed colours. The cached Text is the only
 * other state.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogueButton : MonoBehaviour, UnityEngine.EventSystems.IPointerEnterHandler, UnityEngine.EventSystems.IPointerExitHandler, UnityEngine.EventSystems.IPointerDownHandler, UnityEngine.EventSystems.IPointerUpHandler
{
	private Color mainColor = new Color(0.8f, 0.8f, 0.8f);
	private Color hightlightColor = new Color(0.5f, 0.5f, 1);

	private Text text;

	private void Awake()
	{
		// Hightlight writes to this Text, so the object or one of its children must carry one.
		text = GetComponentInChildren<Text>();
	}

	#region IPointerDownHandler implementation
	void UnityEngine.EventSystems.IPointerDownHandler.OnPointerDown(UnityEngine.EventSystems.PointerEventData eventData)
	{
		Hightlight(true);
	}
	#endregion

	#region IPointerEnterHandler implementation
	void UnityEngine.EventSystems.IPointerEnterHandler.OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
	{
		Hightlight(true);
	}
	#endregion

	#region IPointerExitHandler implementation
	void UnityEngine.EventSystems.IPointerExitHandler.OnPointerExit(UnityEngine.EventSystems.PointerEventData eventData)
	{
		Hightlight(false);
	}
	#endregion

	#region IPointerUpHandler implementation
	void UnityEngine.EventSystems.IPointerUpHandler.OnPointerUp(UnityEngine.EventSystems.PointerEventData eventData)
	{
		Hightlight(false);
	}
	#endregion

	/// <summary>
	/// Resetting here means a button hidden while highlighted comes back in the normal colour when
	/// it is enabled again.
	/// </summary>
	private void OnDisable()
	{
		Hightlight(false);
	}

	private void Hightlight(bool hightlight)
	{
		text.color = hightlight ? hightlightColor : mainColor;
	}
}
