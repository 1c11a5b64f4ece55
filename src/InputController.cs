/*
 * Turns the first frame of each touch into a game action. Taps over UI, or while any lock channel
 * is set, are ignored. Taps on a 2D collider go to the Player as combat or object clicks. Other
 * taps are projected onto GameManager's ground plane as terrain clicks and show a cursor effect.
 * Input counts as locked while any flag is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InputController : Singleton<InputController>
{
	/// <summary>
	/// One flag per LockChannel name, indexed by the enum value cast to int, so the enum values
	/// must run from 0 upward without gaps.
	/// </summary>
	private bool[] lockers = new bool[System.Enum.GetNames(typeof(LockChannel)).Length];

	private ClickCursor clickCursor;
	private ObjectCursor objectCursor;

	private Player player;

	protected override void Awake()
	{
		base.Awake();

		clickCursor = transform.FindChild("ClickCursor").GetComponent<ClickCursor>();
		objectCursor = transform.FindChild("ObjectCursor").GetComponent<ObjectCursor>();
	}
	private void Start()
	{
		player = Player.instance;
	}
	private void Update()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if (inputLocked || EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
					return;

				ScreenClicked(Input.GetTouch(0).position);
            }
		}
	}
	private void ScreenClicked(Vector2 position)
	{
		Ray ray = Camera.main.ScreenPointToRay(position);

		
		RaycastHit2D hit = Physics2D.GetRayIntersection(ray);

		// CombatUI colliders go to CombatClicked. Environment colliders fall through to the
		// ground-plane raycast, so tapping scenery still moves the player.
		if (hit)
		{
			if (hit.collider.CompareTag("CombatUI"))
			{
				player.CombatClicked(hit.collider);                
				return;
            }
			else if (!hit.collider.CompareTag("Environment"))
			{
				player.ColliderClicked(hit.collider);
			
				objectCursor.Play(hit.collider);
			
				return;
			}
		}

		float distance;

		if (GameManager.instance.groundPlane.Raycast(ray, out distance))
		{
			Vector3 worldPoint = ray.GetPoint(distance);

			player.TerrainClicked(PositionAligner.GetFlatPosition(worldPoint));             
			
			clickCursor.transform.position = worldPoint;

			clickCursor.Play();
		}
	}
	public void LockInput(LockChannel channel)
	{
		lockers[(int)channel] = true;
	}
	public void UnlockInput(LockChannel channel)
	{
		lockers[(int)channel] = false;
	}
	public bool inputLocked
	{
		get
		{
			return !System.Array.TrueForAll(lockers, (bool value) => { return !value; });
        }
	}
}
