using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene "Main" afresh and drives it as the program does.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Program.Start();
	}
	protected static T[] Find<T>() where T : Object => Object.FindObjectsOfType<T>();
	protected static bool Shown(string text) => Find<Text>().Any(label => label.text == text);
	protected static Vector3 PlayerPosition => Player.instance.transform.position;
	protected static int PlayerHealth => Player.instance.damagable.health;
	protected static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " is not " + actual);
}
