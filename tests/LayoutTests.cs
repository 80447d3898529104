/*
 * Checks the HUD and UI builders' layout for each screen size class: HudGuiPos centring and its
 * caption, and UiTextBuilder's font choice. It also checks UiTextureBuilder's texture choice,
 * language variants, fallback, anchors and stretching. Screen.SetResolution sets the size class
 * through LevelProps: height 1080 is hd, 768 md and 480 ld.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class LayoutTests : SceneTest {
	[Theory]
	[InlineData(800, 480, 310, 170, 200)]
	[InlineData(1920, 1080, 790, 400, 400)]
	public void HudCentresByScreenModeWithItsCaption (int screenWidth, int screenHeight, float x, float y, int textureWidth) {
		// At 800×480 the LD texture is 200×100, so x = (800−200)/2 + 10 = 310 and y = (480−100)/2
		// − 20 = 170. At 1920×1080 the HD texture is 400×200, giving (1920−400)/2 + 30 = 790 and
		// (1080−200)/2 − 40 = 400.
		Screen.SetResolution(screenWidth, screenHeight, true);
		var caption = new GameObject("Caption").AddComponent<GUIText>();
		var hud = new GameObject("Hud");
		hud.AddComponent<GUITexture>().texture = new Texture2D(200, 100);
		var pos = hud.AddComponent<HudGuiPos>();
		pos.position = new HudGuiPos.Positions {
			basicMode = new HudGuiPos.Positions.BasicMode { widthAdd = 10, heigthSub = 20 },
			hdMode = new HudGuiPos.Positions.HDMode { widthAdd = 30, heigthSub = 40 }
		};
		pos.HDTexture = new Texture2D(400, 200);
		pos.HasCaption = true;
		pos.Caption = caption;
		pos.HDCaptionFont = new Font();
		pos.CaptionHeightFix = 4;
		pos.zSortOrder = 2;
		Engine.Frame(.02f);
		Assert.Equal(new Rect(x, y, textureWidth, textureWidth / 2), pos.guiTexture.pixelInset);
		// The caption sits at the inset's centre less CaptionHeightFix, and one z step above
		// zSortOrder.
		Assert.Equal(new Vector2(x + textureWidth / 2, y + textureWidth / 4 - 4), caption.pixelOffset);
		Assert.Equal(3, caption.transform.localPosition.z);
		Assert.Equal(screenHeight > 1000, caption.font == pos.HDCaptionFont);
	}
	
	[Theory]
	[InlineData(768, UiTextBuilder.AdoptSizeMode.LdHd, "hud_LD")]
	[InlineData(768, UiTextBuilder.AdoptSizeMode.LdMdHd, "hud_MD")]
	[InlineData(1080, UiTextBuilder.AdoptSizeMode.LdHd, "hud_HD")]
	[InlineData(1080, UiTextBuilder.AdoptSizeMode.Ld, "hud_LD")]
	public void TextTakesTheFontForTheScreenSizeAndRemovesItself (int screenHeight, UiTextBuilder.AdoptSizeMode sizes, string font) {
		// Height 768 is md and 1080 hd. LdHd falls back to the LD font at md, and Ld keeps the LD
		// font even at hd.
		Screen.SetResolution(screenHeight * 2, screenHeight, true);
		var builder = Build<UiTextBuilder>(b => { b.SubPath = "Fonts"; b.FontName = "hud"; b.AdoptToSize = sizes; });
		Assert.Equal(font, builder.element.font.name);
		Assert.Same(builder.element.font.material, builder.element.material);
		Engine.Frame(.02f);
		// After one frame the builder has destroyed itself, so the stub's bool conversion gives
		// false.
		Assert.False(builder);
	}
	
	[Fact]
	public void DynamicFontIsScaledFromTheSmallestSize () {
		Screen.SetResolution(1024, 768, true);
		var builder = Build<UiTextBuilder>(b => {
			b.SubPath = "Fonts";
			b.FontName = "hud_LD";
			b.IsDynamicFont = true;
			b.AdoptToSize = UiTextBuilder.AdoptSizeMode.LdMdHd;
		});
		Assert.Equal(16, builder.element.fontSize);
	}
	
	static UiTextureBuilder Texture (string name, Action<UiTextureBuilder> settings = null) {
		return Build<UiTextureBuilder>(b => {
			b.SubPath = "Hud";
			b.TexName = name;
			if(settings != null) settings(b);
		});
	}
	
	[Fact]
	public void TextureForTheScreenSizeIsAnchoredAtItsBottomCentre () {
		var builder = Texture("speedo");
		Assert.Equal("speedo_LD", builder.my.texture.name);
		// On the 800×480 screen the LD speedo is 200×100. Anchoring at the bottom centre puts the
		// inset half its width to the left and 0 up.
		Assert.Equal(new Rect(-100, 0, 200, 100), builder.my.pixelInset);
	}
	
	[Fact]
	public void TextureTakesTheLanguageVariantOrFallsBackWithAnError () {
		// Culture and console output are process-wide, so both are put back in finally. The stub
		// takes the system language from the first word of the culture's English name: German for
		// de-DE and English for en-GB.
		var culture = CultureInfo.CurrentCulture;
		var stdout = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			Action<UiTextureBuilder> byLanguage = b => { b.Capable = UiTextureBuilder.Capabilities.Low; b.LanguageCheck = true; };
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Assert.Equal("banner_LD_DE", Texture("banner", byLanguage).my.texture.name);
			CultureInfo.CurrentCulture = new CultureInfo("en-GB");
			Assert.Equal("banner_LD_EN", Texture("banner", byLanguage).my.texture.name);
			Assert.Equal("fallback", Texture("missing").my.texture.name);
			Assert.Contains("Error: [UiTextureBuilder]: <UiTextureBuilder> Could not find the texture at 'UI/Hud/missing_LD'", log.ToString());
		} finally {
			CultureInfo.CurrentCulture = culture;
			Console.SetOut(stdout);
		}
	}
	
	[Fact]
	public void HdOnlyTextureShrinksAndAStretchedOneFillsTheScreen () {
		var shrunk = Texture("speedo_HD", b => {
			b.Capable = UiTextureBuilder.Capabilities.RecalculateFromHd;
			b.AnchorAt = UiTextureBuilder.Anchors.TopRight;
		}).my.pixelInset;
		// Anchored top right, the inset lies a full width left and a full height down, so the HD
		// texture's LD size is 200×100.
		Assert.Equal(-200, shrunk.x, 3);
		Assert.Equal(-100, shrunk.y, 3);
		Assert.Equal(200, shrunk.width, 3);
		var stretched = Texture("speedo", b => {
			b.Stretch = UiTextureBuilder.StretchMode.FullScreen;
			b.AnchorAt = UiTextureBuilder.Anchors.Center;
		});
		// Stretched full screen and centred, the inset is the 800×480 screen with its origin at
		// minus half of each side.
		Assert.Equal(new Rect(-400, -240, 800, 480), stretched.my.pixelInset);
	}
}
