/*
 * Gives the position of whatever deals damage, such as Player.
 */
using UnityEngine;

public interface IDamager
{
	Vector3 GetPosition();
}
