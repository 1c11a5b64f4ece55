/*
 * Drives a melee enemy with a state machine built in Awake from idle, pursue and strike states.
 * Update recomputes the aggro and attack-range flags from the player distance, then steps the
 * machine. Entering the strike turns the unit to face the player, sets waitCooldown and jumps. The
 * strike state's Hit damages the player, and Cooldown releases the forced facing so another strike
 * can start.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.AI;

public class MeleeFighter : MonoBehaviour, PersueStateParent, StrikeStateParent, IDamager
{
	private StateMachine stateMachne;
	private NavMeshAgent agent;
	private bool hasTarget;
	private bool canAttack;
	private bool waitCooldown;
	private DamagableUI damagable;
	private PositionAligner positionAligner;
	private UnitAnimator unitAnimator;

	/// <summary>
	/// Squared ranges are compared with playerDistSqr so no square root is needed: aggro within 6
	/// units, attack within 2.
	/// </summary>
	private const float agroRangeSqr = 6 * 6;
	private const float attackRangeSqr = 2 * 2;

	public int damage = 1;
	public float cooldown;

	private void Awake()
	{
		unitAnimator = GetComponentInChildren<UnitAnimator>();
		positionAligner = GetComponentInChildren<PositionAligner>();

		damagable = GetComponent<DamagableUI>();

		agent = GetComponent<NavMeshAgent>();

		IdleState idle = new IdleState();
		PersueState persue = new PersueState(this, 1);
		StrikeState strike = new StrikeState(this, 0.5f, cooldown);
		strike.stateEnterEvent += StrikeStart;

		stateMachne = new StateMachine(idle);
		
		Transition toPersue = new Transition();
		toPersue.condition = delegate () { return hasTarget; };
		toPersue.toStateTransition = persue;
		
		Transition toIdle = new Transition();
		toIdle.condition = delegate() { return !hasTarget; };
		toIdle.toStateTransition = idle;

		Transition toSrike = new Transition();
		// Striking needs attack range and no pending cooldown. waitCooldown is set on strike entry
		// and cleared only by Cooldown.
		toSrike.condition = delegate() { return canAttack && !waitCooldown; };
		toSrike.toStateTransition = strike;

		idle.transitions = new Transition[] { toSrike, toPersue };
		persue.transitions = new Transition[] { toSrike, toIdle };
		// Strike lists a transition to itself, so once Cooldown clears waitCooldown, a player
		// still in range can be struck again.
		strike.transitions = new Transition[] { toSrike, toPersue };
	}

	private void StrikeStart()
	{
		Vector3 dir = Player.instance.transform.position - transform.position;
		unitAnimator.ForceAngle(Utils.VectorToAngle(dir, true));
		waitCooldown = true;
		positionAligner.Jump();
	}

	#region StrikeStateParent implementation
	void StrikeStateParent.Hit()
	{
		Player.instance.damagable.TakeDamage(damage, this);
	}
	void StrikeStateParent.Cooldown()
	{
		unitAnimator.StopForceAngle();
		waitCooldown = false;
	}
	#endregion

	private void Update()
	{
		hasTarget = damagable.playerDistSqr <= agroRangeSqr;
		canAttack = damagable.playerDistSqr <= attackRangeSqr;
		
		stateMachne.Update();
	}

	#region IDamager implementation
	Vector3 IDamager.GetPosition()
	{
		return transform.position;
	}
	#endregion

	#region IPersueStateParent implementation
	void PersueStateParent.OnPlace()
	{
		// Update recomputes canAttack from distance every frame, so this value lasts only until
		// the next Update.
		canAttack = true;
	}
	Transform PersueStateParent.Target()
	{
		return Player.instance.transform;
	}
	
	NavMeshAgent PersueStateParent.Agent()
	{
		return agent;
	}
	#endregion

	#region IStrikeStateParent
	NavMeshAgent StrikeStateParent.Agent()
	{
		return agent;
	}
	#endregion
}
