/*
 * Checks where the splash screen sends the player: to the policy level once the logo is done, or
 * straight on when the policy is already agreed.
 */
using UnityEngine;
using Xunit;

public class SplashTests : SceneTest {
	[Fact]
	public void RoutesToPolicyOnceTheLogoIsDone () {
		var splash = new GameObject("Splash");
		splash.AddComponent<SplashController>();
		splash.AddComponent<WsLogoController>().DisplayTime = 1;
		// 0.9 s is under the logo's 1 s, so the level stays the same; the next 0.2 s passes it.
		Run(.9f);
		Assert.Equal("test", Application.loadedLevelName);
		Run(.2f);
		Assert.Equal("loader_policy", Application.loadedLevelName);
	}
	
	[Fact]
	public void RoutesStraightToAmlWithoutLogoWhenPolicyIsAgreed () {
		PlayerPrefs.SetInt("pAgree", 1);
		new GameObject("Splash").AddComponent<SplashController>();
		Engine.Frame(.02f);
		Assert.Equal("loader_aml", Application.loadedLevelName);
	}
}
