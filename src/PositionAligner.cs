using UnityEngine;

/// <summary>
/// Turns points of the tilted ground plane into the flat walking plane y = 0. As a component on a
/// unit's visual child, it stands that child on the tilted ground over its parent's flat position.
/// </summary>
public class PositionAligner : MonoBehaviour
{
	private const float jumpTime = 0.3f;
	private const float jumpHeight = 0.5f;

	private float jumpStart = float.NegativeInfinity;

	/// <summary>
	/// x stays, and z becomes the distance along the tilted axis.
	/// </summary>
	public static Vector3 GetFlatPosition(Vector3 point)
	{
		return new Vector3(point.x, 0, point.y * Utils.sinA + point.z * Utils.cosA);
	}
	public void Jump()
	{
		jumpStart = Time.time;
	}
	private void Update()
	{
		Vector3 flat = transform.parent.position;
		// A hop rises and lands again within jumpTime.
		float jump = (Time.time - jumpStart) / jumpTime;
		float hop = jump < 1 ? 4 * jumpHeight * jump * (1 - jump) : 0;
		transform.position = new Vector3(flat.x, flat.z * Utils.sinA + hop, flat.z * Utils.cosA);
	}
}
