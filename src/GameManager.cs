/*
 * Builds a tilted ground plane once in Awake and deactivates the disableOnStart objects at Start.
 * InputController raycasts screen taps against groundPlane.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class GameManager : Singleton<GameManager>
{
	public AudioClip ambientMusic;
	public GameObject[] disableOnStart;
	
	[SerializeField]
	private int width = 50;
	[SerializeField]
	private int height = 30;
	
	public Plane groundPlane { get; private set; }

	protected override void Awake()
	{
		base.Awake();
		groundPlane = CalculatePlane();
	}
	private void Start()
	{
		foreach (GameObject hidden in disableOnStart)
		{
			hidden.SetActive(false);
		}
	}
	public Plane CalculatePlane()
	{
		Vector3 v1 = new Vector3(0, 0, 0);
		Vector3 v2 = new Vector3(width, 0, 0);
		// The third point lies height units along the slope given by Utils.sinA and Utils.cosA, so
		// the plane holds the X axis and this tilted axis.
		Vector3 v3 = new Vector3(0, Utils.sinA * height, Utils.cosA * height);
		return new Plane(v1, v2, v3);
    }
}
