/// <summary>
/// An object that the player uses when it is tapped.
/// </summary>
public interface IInteractable
{
	void Interact();
}
