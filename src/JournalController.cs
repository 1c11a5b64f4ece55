/*
 * Switches the journal between tabs. Each tab button is matched by index to a journalElements
 * entry, which must implement IJournal. The active tab's button is made non-interactable and its
 * element is shown. Awake starts on Quests, which is also curState's default value.
 */
using UnityEngine;
using UnityEngine.UI;

public class JournalController : MonoBehaviour
{
	private enum State { Quests, Inventory };

	public UnityEngine.MonoBehaviour[] journalElements;
	private Button[] tabs;

	private State curState;

	private void Awake()
	{
		tabs = GetComponentsInChildren<Button>();

		DeactivateState(State.Inventory);
		ActivateState(State.Quests);
	}
	public void SwitchJournal()
	{
		gameObject.SetActive(!isActiveAndEnabled);
	}
	public void TabClicked(int index)
	{
		SetState((State)index);
	}
	private void SetState(State state)
	{
		DeactivateState(curState);

		curState = state;
		
		ActivateState(curState);
	}
	private void DeactivateState(State state)
	{
		tabs[(int)state].interactable = true;
		(journalElements[(int)state] as IJournal).SetVisible(false);
	}
	private void ActivateState(State state)
	{
		tabs[(int)state].interactable = false;
		(journalElements[(int)state] as IJournal).SetVisible(true);
	}
}
