using UnityEngine;

/// <summary>
/// Walks the parent's agent to its target, and calls OnPlace once the agent comes within distance.
/// </summary>
public class PersueState : State
{
	private PersueStateParent parent;
	private float distanceSqr;
	private bool onPlace;

	public PersueState(PersueStateParent parent, float distance)
	{
		this.parent = parent;
		distanceSqr = distance * distance;
	}
	public override void Enter()
	{
		base.Enter();
		onPlace = false;
		parent.Agent().isStopped = false;
	}
	public override void Update()
	{
		Vector3 target = parent.Target().position;
		parent.Agent().SetDestination(target);
		if (!onPlace && (target - parent.Agent().transform.position).sqrMagnitude <= distanceSqr)
		{
			onPlace = true;
			parent.OnPlace();
		}
	}
	public override void Exit()
	{
		// The unit stays where it is once it stops persuing.
		parent.Agent().isStopped = true;
	}
}
