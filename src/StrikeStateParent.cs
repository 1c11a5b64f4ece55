/*
 * What StrikeState needs from its owner: agent, hit, cooldown callbacks.
 */
using UnityEngine.AI;

public interface StrikeStateParent
{
	void Hit();
	void Cooldown();
	NavMeshAgent Agent();
}
