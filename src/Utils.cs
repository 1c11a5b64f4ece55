using System;
using UnityEngine;

public static class Utils
{
	/// <summary>
	/// Sine and cosine of the ground plane's tilt, 30 degrees.
	/// </summary>
	public static readonly float sinA = (float)Math.Sin(Math.PI / 6);
	public static readonly float cosA = (float)Math.Cos(Math.PI / 6);

	/// <summary>
	/// The direction's angle in degrees from +x: on x and z when flat, else on x and y.
	/// </summary>
	public static float VectorToAngle(Vector3 dir, bool flat)
	{
		return (float)(Math.Atan2(flat ? dir.z : dir.y, dir.x) * 180 / Math.PI);
	}
}
