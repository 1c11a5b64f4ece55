using UnityEngine;

/// <summary>
/// Stops the parent's agent, calls Hit hitTime after entering and Cooldown a further cooldown
/// later. It cannot be left before that, so no strike is cut short before its hit.
/// </summary>
public class StrikeState : State
{
	private StrikeStateParent parent;
	private float hitTime;
	private float cooldown;
	private float enterTime;
	private bool hit;
	private bool cooledDown;

	public StrikeState(StrikeStateParent parent, float hitTime, float cooldown)
	{
		this.parent = parent;
		this.hitTime = hitTime;
		this.cooldown = cooldown;
	}
	public override bool canLeave { get { return cooledDown; } }

	public override void Enter()
	{
		parent.Agent().isStopped = true;
		enterTime = Time.time;
		hit = false;
		cooledDown = false;
		base.Enter();
	}
	public override void Update()
	{
		float elapsed = Time.time - enterTime;
		if (!hit && elapsed >= hitTime)
		{
			hit = true;
			parent.Hit();
		}
		if (hit && !cooledDown && elapsed >= hitTime + cooldown)
		{
			cooledDown = true;
			parent.Cooldown();
		}
	}
}
