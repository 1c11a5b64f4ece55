using UnityEngine;

/// <summary>
/// A unit's health: each loss is shown as a floating text, and the unit is removed at zero.
/// </summary>
public class DamagableUI : MonoBehaviour
{
	public int health = 3;

	/// <summary>
	/// Squared distance to the player on the flat walking plane.
	/// </summary>
	public float playerDistSqr
	{
		get
		{
			Vector3 offset = Player.instance.transform.position - transform.position;
			return offset.x * offset.x + offset.z * offset.z;
		}
	}
	public void TakeDamage(int damage, IDamager damager)
	{
		health -= damage;
		EffectsSpawner.instance.SpawnText(transform.position, "-" + damage, new Color(1, 0, 0), true);
		if (health <= 0) Destroy(gameObject);
	}
}
