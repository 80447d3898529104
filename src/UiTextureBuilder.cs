/*
 * Loads this GUITexture's image once in Awake from Resources/UI, choosing a size suffix from
 * LevelProps.SizeMode and Capable plus an optional language suffix, and falls back to
 * UI/Global/fallback when the image is missing. It then derives the drawn size, either scaled down
 * from an HD image or stretched to the screen. Finally it sets pixelInset so that AnchorAt's point
 * of the image sits at the object's screen position.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class UiTextureBuilder : MonoBehaviour {
	public enum Capabilities {Low, LowHigh, LowMedHigh, NoneCapable, RecalculateFromHd}
	public enum StretchMode {None, FullWidth, FullHeight, FullScreen}
	public enum Anchors {Left, Right, Center, 
		CenterTop, CenterBottom, TopLeft, TopRight, BottomLeft, BottomRight}
	
	public Anchors AnchorAt = Anchors.CenterBottom;
	public Capabilities Capable = Capabilities.LowHigh;
	
	public StretchMode Stretch;
	public bool LanguageCheck;
	public string SubPath;
	public string TexName;
	
	float pivotX;
	float pivotY;

	[HideInInspector]
	public float width, height;
	[HideInInspector]
	public GUITexture my;
	
	void Awake () {
		my = guiTexture;
		
		string sizeSuffix;
		// NoneCapable and RecalculateFromHd both load the unsuffixed name; RecalculateFromHd
		// scales it afterwards.
		if (Capable != Capabilities.NoneCapable && Capable != Capabilities.RecalculateFromHd) {
			switch (LevelProps.SizeMode()) {
			case "ld":
				sizeSuffix = "_LD";
				break;
			case "md":
				sizeSuffix = Capable == Capabilities.LowMedHigh ? "_MD" : "_LD";
				break;
			case "hd":
				sizeSuffix = Capable == Capabilities.Low ? "_LD" : "_HD";
				break;
			default:
				sizeSuffix = "_LD";
				break;
			}
		} else {
			sizeSuffix = string.Empty;
		}
		
		// A German system language gives _DE, anything else _EN; TexName Play on an hd screen with
		// LowHigh becomes UI/Play_HD_EN.
		var languagePostfix = LanguageCheck
			? LevelProps.SysLang == "German" ? "_DE" : "_EN"
			: string.Empty;
		
		var path = "UI/" + (SubPath.Length > 0 ? SubPath + "/" : string.Empty) + TexName + sizeSuffix + languagePostfix;
		
		my.texture = Resources.Load<Texture2D>(path);

		if (my.texture == null) {
			Debug.LogError("[UiTextureBuilder]: <" + name + "> Could not find the texture at '" + path + "'. " +
			               "Leave 'SubPath' blank if the texture is located at 'Resources/UI/'. " +
			               "Do not enter any slashes in the <TexName> field. ");
			Debug.LogWarning(name + ": Using FALLBACK texture!");
			my.texture = Resources.Load<Texture2D>("UI/Global/fallback");
		}
		
		width = my.texture.width;
		height = my.texture.height;

		// Shrinks one HD image to the sizes other modes expect: 430 px wide gives 200 on ld and
		// about 269 on md, while hd keeps 430.
		if (Capable == Capabilities.RecalculateFromHd) {
			switch(LevelProps.SizeMode()) {
			case "ld":
				width /= 2.15f;
				height /= 2.15f;
				break;
			case "md":
				width /= 1.6f;
				height /= 1.6f;
				break;
			}
		}
		
		// Stretching replaces a dimension with the screen size, ignoring the image's aspect ratio.
		switch(Stretch) {
		case StretchMode.FullWidth:
			width = Screen.width;
			break;
		case StretchMode.FullHeight:
			height = Screen.height;
			break;
		case StretchMode.FullScreen:
			width = Screen.width;
			height = Screen.height;
			break;
		}
		
		// Pivots are inset offsets from the object's position: Center on a 200 by 100 image gives
		// (-100, -50), while BottomLeft keeps the image's corner at the position.
		switch(AnchorAt) {
		case Anchors.Left:
			pivotX = 0;
			pivotY = -(height * .5f);
			break;
		case Anchors.Right:
			pivotX = -width;
			pivotY = -(height * .5f);
			break;
		case Anchors.Center:
			pivotX = -(width * .5f);
			pivotY = -(height * .5f);
			break;
		case Anchors.CenterTop:
			pivotX = -(width * .5f);
			pivotY = -height;
			break;
		case Anchors.CenterBottom:
			pivotX = -(width * .5f);
			pivotY = 0;
			break;
		case Anchors.TopRight:
			pivotX = -width;
			pivotY = -height;
			break;
		case Anchors.TopLeft:
			pivotX = 0;
			pivotY = -height;
			break;
		case Anchors.BottomRight:
			pivotX = -width;
			pivotY = 0;
			break;
		case Anchors.BottomLeft:
			pivotX = 0;
			pivotY = 0;
			break;
		default:
			pivotX = -(width * .5f);
			pivotY = 0;
			break;
		}
		
		my.pixelInset = new Rect(pivotX, pivotY, width, height);
	}
}
