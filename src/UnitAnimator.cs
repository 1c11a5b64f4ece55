using UnityEngine;

/// <summary>
/// Turns the unit's sprite the way the unit moves, or to a forced angle until StopForceAngle.
/// </summary>
public class UnitAnimator : MonoBehaviour
{
	private SpriteRenderer spriteRenderer;
	private Vector3 lastPosition;
	private bool angleForced;

	private void Awake()
	{
		spriteRenderer = GetComponent<SpriteRenderer>();
		lastPosition = transform.parent.position;
	}
	private void Update()
	{
		Vector3 move = transform.parent.position - lastPosition;
		lastPosition = transform.parent.position;
		if (!angleForced && move.sqrMagnitude > 0) SetAngle(Utils.VectorToAngle(move, true));
	}
	public void ForceAngle(float angle)
	{
		angleForced = true;
		SetAngle(angle);
	}
	public void StopForceAngle()
	{
		angleForced = false;
	}
	private void SetAngle(float angle)
	{
		// The sprite is drawn facing right, so angles past the vertical flip it.
		spriteRenderer.flipX = System.Math.Abs(angle) > 90;
	}
}
