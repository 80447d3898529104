using UnityEngine;
using Xunit;

// The stand-in's scene, time and input are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene in an empty level on an LD screen with nothing stored, and runs
/// frames as the engine would.
/// </summary>
public abstract class SceneTest {
	protected SceneTest () {
		Application.LoadLevel("test");
		PlayerPrefs.DeleteAll();
		Screen.SetResolution(800, 480, false);
	}
	
	/// <summary>Adds T to a new object while it is inactive, so its settings are in before Awake,
	/// as a scene file's are.</summary>
	protected static T Build<T> (System.Action<T> settings) where T : Component {
		var go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		var component = go.AddComponent<T>();
		settings(component);
		go.SetActive(true);
		return component;
	}
	
	/// <summary>Runs 50 frames a second, moving the car (if any) along its heading at speed m/s.</summary>
	protected static void Run (float seconds, Transform car = null, float speed = 0) {
		for(int i = 0; i < Mathf.RoundToInt(seconds / .02f); ++i) {
			if(car) car.position += car.forward * (speed * .02f);
			Engine.Frame(.02f);
		}
	}
}
