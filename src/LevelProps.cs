using UnityEngine;

/// <summary>
/// Screen size class and system language that the HUD and UI builders pick their assets by.
/// LD assets are made for 480 pixels high and scaled by 1.6 for MD and 2.15 for HD.
/// </summary>
public static class LevelProps {
	public static string SizeMode () {
		if(Screen.height >= 1032) return "hd";
		if(Screen.height >= 768) return "md";
		return "ld";
	}
	
	public static bool IsHD {
		get { return SizeMode() == "hd"; }
	}
	
	public static string SysLang {
		get { return Application.systemLanguage.ToString(); }
	}
}
