/*
 * Checks UiFade and UiShwubble by reading the GUIText colour and the transform positions they
 * leave after given run times. Cases cover a fade with a one-time start offset and orders queued
 * during a fade or slide. They also cover a fade that drops itself when its object has no GUI
 * component, slides in and out, and removal of the object when DestroyOnTarget is set.
 */
using UnityEngine;
using Xunit;

public class AnimationTests : SceneTest {
	static readonly Color White = new Color(1, 1, 1, 1);
	
	/// <summary>
	/// GUIText goes on first, so it is already there when UiFade is woken on being added.
	/// </summary>
	static UiFade Fade (string name) {
		var go = new GameObject(name);
		go.AddComponent<GUIText>();
		return go.AddComponent<UiFade>();
	}
	
	/// <summary>
	/// placedAt becomes the x the slide is placed at; the test below sees the slide begin 0.4 to
	/// its left.
	/// </summary>
	static UiShwubble Slide (string name, float placedAt) {
		var go = new GameObject(name);
		go.transform.position = new Vector3(placedAt, .5f, 0);
		return go.AddComponent<UiShwubble>();
	}
	
	[Fact]
	public void FadesToTheActualColourAfterTheOffsetOnlyOnce () {
		var fade = Fade("Banner");
		var text = fade.guiText;
		fade.StartingOffset = .5f;
		fade.OffsetOnce = true;
		Run(.5f);
		Assert.Equal(Color.clear, text.color);
		Run(.5f);
		// 0.5 s into the fade, after the 0.5 s offset, alpha is about halfway.
		Assert.InRange(text.color.a, .4f, .6f);
		Run(.6f);
		Assert.Equal(White, text.color);
		fade.HideImmediate();
		Assert.Equal(Color.clear, text.color);
		fade.FadeIn();
		// No offset this time, because OffsetOnce was set.
		Run(.5f);
		Assert.InRange(text.color.a, .4f, .6f);
	}
	
	[Fact]
	public void OrdersDuringAFadeQueueAndTheLastWins () {
		var fade = Fade("Banner");
		Run(.1f);
		fade.FadeIn();
		fade.FadeOut();
		// Both orders wait for the running fade-in, so alpha is still rising at 0.6 s; the later
		// FadeOut is what finally runs.
		Run(.5f);
		Assert.InRange(fade.guiText.color.a, .5f, .7f);
		Run(1.6f);
		Assert.Equal(Color.clear, fade.guiText.color);
	}
	
	[Fact]
	public void FadeDropsItselfFromAnObjectWithoutGuiComponent () {
		var fade = new GameObject("Plain").AddComponent<UiFade>();
		Engine.Frame(.02f);
		// The stub's bool conversion is false for a destroyed object.
		Assert.False(fade);
	}
	
	[Fact]
	public void SlidesInToThePlacedPositionAndOut () {
		var slide = Slide("Banner", .5f);
		Engine.Frame(.02f);
		Assert.Equal(.1f, slide.transform.position.x, 3);
		Run(.5f);
		Assert.InRange(slide.transform.position.x, .25f, .35f);
		Assert.False(slide.FinalPos);
		Run(.6f);
		Assert.Equal(.5f, slide.transform.position.x);
		Assert.True(slide.FinalPos);
		slide.shwubbleOut();
		Run(1.1f);
		Assert.Equal(.1f, slide.transform.position.x);
		Assert.False(slide.FinalPos);
	}
	
	[Fact]
	public void SlidesRelativeToTheParentAndQueuesTheLastOrder () {
		var parent = new GameObject("Panel").transform;
		parent.position = new Vector3(0, .2f, 0);
		var slide = Slide("Banner", 0);
		slide.transform.parent = parent;
		slide.AlongAxis = UiShwubble.ShwubbleAxis.Vertical;
		slide.ActualPositionIsTarget = false;
		slide.AnimateLocal = true;
		var placed = Slide("Placed", 0);
		placed.transform.parent = parent;
		placed.transform.position = new Vector3(0, .6f, 0);
		placed.AlongAxis = UiShwubble.ShwubbleAxis.Vertical;
		placed.AnimateLocal = true;
		Run(.1f);
		slide.shwubbleIn();
		slide.shwubbleOut();
		Run(.9f);
		Assert.InRange(slide.transform.position.y, .65f, .7f);
		Run(1.2f);
		Assert.Equal(.3f, slide.transform.position.y, 3);
		Assert.False(slide.FinalPos);
		Assert.Equal(.6f, placed.transform.position.y, 3);
	}
	
	[Fact]
	public void DestroyOnTargetRemovesTheObjectOnceTheFadeOrSlideIsDone () {
		var fade = Fade("Fade");
		var slide = Slide("Slide", .5f);
		var keptFade = Fade("KeptFade");
		var keptSlide = Slide("KeptSlide", .5f);
		fade.DestroyOnTarget = slide.DestroyOnTarget = true;
		fade.AutomaticStart = slide.AutomaticStart = false;
		Run(.9f);
		// With automatic start off, both are still present at 0.9 s and gone by 1.1 s, while the
		// two without DestroyOnTarget remain.
		Assert.True(fade.gameObject && slide.gameObject);
		Run(.2f);
		Assert.False(fade.gameObject || slide.gameObject);
		Assert.True(keptFade.gameObject && keptSlide.gameObject);
	}
}
