/// <summary>
/// StateMachine takes it when condition returns true, entering toStateTransition.
/// </summary>
public class Transition
{
	public delegate bool Condition();

	public Condition condition;
	public State toStateTransition;
}
