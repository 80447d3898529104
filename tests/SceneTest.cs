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
	
	protected static void Run (float seconds) {
		for(int i = 0; i < Mathf.RoundToInt(seconds / .02f); ++i) Engine.Frame(.02f);
	}
}
