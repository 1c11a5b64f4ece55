/*
 * Keeps one persistent instance across scene loads that stores values of any type by string key
 * and raises events around scene changes. Awake keeps the first instance and destroys any later
 * duplicate. LoadeScene fires sceneWillUnload before loading. SceneLoaded fires sceneDidLoaded on
 * every load after the first, because previousSceneName is null only until the first load.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GlobalSaver : MonoBehaviour 
{
	public delegate void SceneWillUnload();
	public delegate void SceneDidLoaded();
	public event SceneWillUnload sceneWillUnload;
	public event SceneDidLoaded sceneDidLoaded;
	public int sceneIndex { get; private set; }

	public static GlobalSaver instance { get; private set; }
	private Dictionary<string, object> data;
	private string previousSceneName;

	/// <summary>
	/// Reading clears playerStartOverrided, so the first read consumes the override; writing sets
	/// the flag.
	/// </summary>
	public Vector3 playerStartPoint
	{
		get
		{
			playerStartOverrided = false;
			return _playerStartPoint;
		}
		set
		{
			playerStartOverrided = true;
		  _playerStartPoint = value;
		}
	}
	public bool playerStartOverrided;
	private Vector3 _playerStartPoint;

	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
			data = new Dictionary<string, object>();
			DontDestroyOnLoad(gameObject);

			SceneManager.sceneLoaded += SceneLoaded;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	private void SceneLoaded(Scene scene, LoadSceneMode mode)
	{
		sceneIndex = scene.buildIndex;
		if (previousSceneName != null && sceneDidLoaded != null) sceneDidLoaded();
		previousSceneName = scene.name;
	}
	public void SetData(string key, object value)
	{
		data[key] = value;
	}
	public object GetData(string key)
	{
		if (!data.ContainsKey(key)) return null;
		return data[key];
	}
	public void LoadeScene(string sceneName)
	{
		if (sceneWillUnload != null) sceneWillUnload();
		SceneManager.LoadScene(sceneName);
	}
}
