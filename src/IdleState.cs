/// <summary>
/// Does nothing until one of its transitions leads away.
/// </summary>
public class IdleState : State
{
}
