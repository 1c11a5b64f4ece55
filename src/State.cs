/// <summary>
/// One state of a StateMachine; the order of transitions is their priority.
/// </summary>
public class State
{
	public delegate void StateEnter();
	public event StateEnter stateEnterEvent;

	public Transition[] transitions = new Transition[0];

	/// <summary>
	/// While false, the machine takes none of the transitions.
	/// </summary>
	public virtual bool canLeave { get { return true; } }

	public virtual void Enter()
	{
		if (stateEnterEvent != null) stateEnterEvent();
	}
	public virtual void Update()
	{
	}
	public virtual void Exit()
	{
	}
}
