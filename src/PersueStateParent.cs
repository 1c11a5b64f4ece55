/*
 * What PersueState needs from its owner: agent, target, arrival callback.
 */
using UnityEngine;
using UnityEngine.AI;

public interface PersueStateParent
{
	void OnPlace();
	Transform Target();
	NavMeshAgent Agent();
}
