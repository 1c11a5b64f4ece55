using UnityEngine;

/// <summary>
/// A MonoBehaviour reachable through instance, which the latest one to wake up takes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
	public static T instance { get; private set; }

	protected virtual void Awake()
	{
		instance = (T)this;
	}
}
