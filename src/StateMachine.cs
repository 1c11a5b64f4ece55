/// <summary>
/// Each Update takes the first transition whose condition holds, unless the current state cannot
/// be left yet, then updates the current state. A transition back to the current state enters it
/// again.
/// </summary>
public class StateMachine
{
	private State current;

	public StateMachine(State initial)
	{
		current = initial;
		current.Enter();
	}
	public void Update()
	{
		if (current.canLeave)
		{
			foreach (Transition transition in current.transitions)
			{
				if (transition.condition())
				{
					current.Exit();
					current = transition.toStateTransition;
					current.Enter();
					break;
				}
			}
		}
		current.Update();
	}
}
