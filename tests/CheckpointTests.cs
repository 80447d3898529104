/*
 * Checks that CheckpointZone makes its collider a trigger and adds one to the Player's
 * LevelController on each trigger exit, and that with no Player object the scene loads SelectMenu.
 */
using UnityEngine;
using Xunit;

public class CheckpointTests : SceneTest {
	[Fact]
	public void EachExitThroughTheZoneCounts () {
		var player = new GameObject("Player");
		var level = player.AddComponent<LevelController>();
		var zone = new GameObject("Checkpoint").AddComponent<CheckpointZone>();
		Engine.Frame(.02f);
		Assert.True(zone.gameObject.collider.isTrigger);
		// SendMessage stands in for the physics; this first call also gives the player its
		// collider.
		zone.gameObject.SendMessage("OnTriggerExit", player.AddComponent<Collider>());
		zone.gameObject.SendMessage("OnTriggerExit", player.collider);
		Assert.Equal(2, level.checkpointCount);
		Assert.True(zone.passed);
	}
	
	[Fact]
	public void WithoutAPlayerTheSceneFallsBackToTheMenu () {
		new GameObject("Checkpoint").AddComponent<CheckpointZone>();
		Engine.Frame(.02f);
		Assert.Equal("SelectMenu", Application.loadedLevelName);
	}
}
