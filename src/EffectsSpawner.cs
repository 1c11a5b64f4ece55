using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns floating texts from its text prefab.
/// </summary>
public class EffectsSpawner : Singleton<EffectsSpawner>
{
	public Text textPrefab;

	private const float textLifeTime = 2;

	/// <summary>
	/// A temporary text is removed after textLifeTime seconds.
	/// </summary>
	public void SpawnText(Vector3 position, string text, Color color, bool temporary)
	{
		Text spawned = Instantiate(textPrefab);
		spawned.transform.position = position;
		spawned.text = text;
		spawned.color = color;
		if (temporary) Destroy(spawned.gameObject, textLifeTime);
	}
}
