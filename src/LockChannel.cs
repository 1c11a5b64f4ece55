/// <summary>
/// One value per thing that can block input; see InputController.LockInput.
/// </summary>
public enum LockChannel { Journal, Dialogue }
