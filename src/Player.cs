using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The player's unit: walks to the tapped ground, uses tapped objects at once and hits tapped
/// enemies.
/// </summary>
public class Player : Singleton<Player>, IDamager
{
	public int damage = 1;

	public DamagableUI damagable { get; private set; }
	private NavMeshAgent agent;

	protected override void Awake()
	{
		base.Awake();

		agent = GetComponent<NavMeshAgent>();
		damagable = GetComponent<DamagableUI>();
	}
	private void Start()
	{
		// The flag is read first, since reading playerStartPoint clears it.
		if (GlobalSaver.instance.playerStartOverrided)
		{
			transform.position = GlobalSaver.instance.playerStartPoint;
		}
	}
	/// <summary>
	/// point lies on the flat walking plane.
	/// </summary>
	public void TerrainClicked(Vector3 point)
	{
		agent.SetDestination(point);
	}
	public void ColliderClicked(Collider2D collider)
	{
		collider.GetComponentInParent<IInteractable>().Interact();
	}
	public void CombatClicked(Collider2D collider)
	{
		collider.GetComponentInParent<DamagableUI>().TakeDamage(damage, this);
	}

	#region IDamager implementation
	Vector3 IDamager.GetPosition()
	{
		return transform.position;
	}
	#endregion
}
