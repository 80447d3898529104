/*
 * Sets up this GUIText's font once in Awake. It loads UI/[SubPath/]FontName from Resources, adding
 * an _LD, _MD or _HD suffix for bitmap fonts, or for dynamic fonts computing a fontSize from
 * LevelProps.SizeMode and AdoptToSize. It then removes itself when RemoveComponent is set.
 */
using UnityEngine;

[RequireComponent(typeof(GUIText))]
public class UiTextBuilder : MonoBehaviour {
	public enum AdaptTypes {AutomaticFromLow, UseManualSizes}
	public enum AdoptSizeMode {Ld, LdHd, LdMdHd}
	
	[System.Serializable] public class LMHValues {public float LD, MD, HD;}
	
	public bool IsDynamicFont, RemoveComponent = true;
	
	public AdoptSizeMode AdoptToSize;
	public AdaptTypes AdoptTyp;
	
	public float SmallestSize=10;
	public LMHValues SizeConversionFactor = new LMHValues { LD = 1, MD=1.6f, HD=2.15f };
	public LMHValues ManualSizes;
	public string SubPath, FontName;
	
	[HideInInspector]
	public GUIText element;

	void Awake () {
		element = guiText;

		string sizeSuffix;
		if (!IsDynamicFont) {
			switch (LevelProps.SizeMode()) {
			case "ld":
				sizeSuffix = "_LD";
				break;
			case "md":
				// AdoptToSize caps the step: md gets _MD only with LdMdHd, and hd gets _HD unless
				// the mode is Ld.
				sizeSuffix = AdoptToSize == AdoptSizeMode.LdMdHd ? "_MD" : "_LD";
				break;
			case "hd":
				sizeSuffix = AdoptToSize == AdoptSizeMode.Ld ? "_LD" : "_HD";
				break;
			default:
				sizeSuffix = "_LD";
				break;
			}
		} else {
			sizeSuffix = string.Empty;
		}
		
		// With SubPath Menu, FontName Title and suffix _HD the path is UI/Menu/Title_HD; an empty
		// SubPath drops the folder.
		var path = "UI/" + (SubPath.Length > 0 ? SubPath + "/" : string.Empty) + FontName + sizeSuffix;
		
		var res = Resources.Load<Font>(path);
		var size = 0f;
		if (IsDynamicFont) {
			switch (LevelProps.SizeMode()) {
			case "ld":
				size = SmallestSize * SizeConversionFactor.LD;
				break;
			case "md":
				// With SmallestSize 10 the default factors give 10, 16 and 21.5, and 21.5 is
				// rounded to 22 below.
				size = AdoptToSize == AdoptSizeMode.LdMdHd
					? SmallestSize * SizeConversionFactor.MD
					: SmallestSize * SizeConversionFactor.LD;
				break;
			case "hd":
				size = AdoptToSize == AdoptSizeMode.Ld
					? SmallestSize * SizeConversionFactor.LD
					: SmallestSize * SizeConversionFactor.HD;
				break;
			default:
				size = SmallestSize * SizeConversionFactor.LD;
				break;
			}
		}
		
		
		element.font = res;
		if (res) element.material = res.material;
		else Debug.LogError("[UiTextBuilder]: <" + name + "> Could not find the font at '" + path + "'.");
		// A size of 0 leaves a bitmap font at its own size.
		element.fontSize = IsDynamicFont ? Mathf.RoundToInt(size) : 0;
		
		//remove verry first, bc scripts are executing arbitrarily
		if (RemoveComponent) {
			Destroy(this);
		}
	}
}
