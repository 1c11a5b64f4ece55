using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stores the scene's ISavable objects in GlobalSaver before the scene is replaced, and hands the
/// stored state back when a later scene load raises sceneDidLoaded. GlobalSaver must wake up first.
/// </summary>
public class SaveListener : MonoBehaviour
{
	// Gathered when the scene starts, so that objects destroyed later, such as a picked-up jug,
	// are still saved.
	private List<ISavable> savables = new List<ISavable>();

	private void Awake()
	{
		foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
		{
			if (behaviour is ISavable) savables.Add((ISavable)behaviour);
		}
		GlobalSaver.instance.sceneWillUnload += Save;
		GlobalSaver.instance.sceneDidLoaded += Load;
	}
	private void Save()
	{
		// The scene is going away, so its listener stops listening.
		GlobalSaver.instance.sceneWillUnload -= Save;
		GlobalSaver.instance.sceneDidLoaded -= Load;

		foreach (ISavable savable in savables)
		{
			GlobalSaver.instance.SetData(savable.SaveKey(), savable.GetSaveData());
		}
	}
	private void Load()
	{
		foreach (ISavable savable in savables)
		{
			object data = GlobalSaver.instance.GetData(savable.SaveKey());
			if (data != null) savable.SetLoadData(data);
		}
	}
}
