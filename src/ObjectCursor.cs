using UnityEngine;

/// <summary>
/// A cursor shown for a moment on the clicked object.
/// </summary>
public class ObjectCursor : ClickCursor
{
	public void Play(Collider2D target)
	{
		transform.position = target.transform.position;
		Play();
	}
}
