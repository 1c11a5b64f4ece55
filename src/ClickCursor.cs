using UnityEngine;

/// <summary>
/// Shows itself for a moment where it is played.
/// </summary>
public class ClickCursor : MonoBehaviour
{
	private const float showTime = 0.5f;

	private float hideTime;

	public void Play()
	{
		hideTime = Time.time + showTime;
		gameObject.SetActive(true);
	}
	private void Update()
	{
		if (Time.time >= hideTime) gameObject.SetActive(false);
	}
}
