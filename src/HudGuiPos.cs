/*
 * Centres a GUITexture on screen once at Start, using HDTexture when LevelProps.IsHD. It then
 * shifts the texture right by widthAdd and down by heigthSub from the matching mode, and can
 * centre a caption over it one z step above zSortOrder.
 */
using UnityEngine;

public class HudGuiPos : MonoBehaviour {
	
	[System.Serializable] public class Positions {
		[System.Serializable] public class BasicMode {public int widthAdd = 0, heigthSub = 0;}
		[System.Serializable] public class HDMode {public int widthAdd = 0, heigthSub = 0;}
		public BasicMode basicMode;
		public HDMode hdMode;
	}
	
	public Positions position;
	
	public Texture2D HDTexture;
	
	public bool HasCaption;
	public GUIText Caption;
	public Font HDCaptionFont;
	public int CaptionHeightFix = 0;
		
	public int zSortOrder = 0;
	
	bool HD;
	
	void Start () {
		HD = LevelProps.IsHD;
		
		if(HD) guiTexture.texture = HDTexture;
		
		int sW = Screen.width / 2;
		int sH = Screen.height / 2;
		
		// Integer maths gives minus half the size: a 200-wide texture gives w = -100, so on an
		// 800-wide screen x = -100 + 400 = 300, which is centred.
		int w = (guiTexture.texture.width / 2) - guiTexture.texture.width;
		int h = (guiTexture.texture.height / 2) - guiTexture.texture.height;
		
		transform.localPosition = new Vector3(0,0,zSortOrder);
				
		if(HD) {
			guiTexture.pixelInset = new Rect(	w + sW + position.hdMode.widthAdd,
												h + sH - position.hdMode.heigthSub,
												guiTexture.texture.width,
												guiTexture.texture.height);
		} else {
			guiTexture.pixelInset = new Rect(	w + sW + position.basicMode.widthAdd,
												h + sH - position.basicMode.heigthSub,
												guiTexture.texture.width,
												guiTexture.texture.height);
		}

		// The HD caption font is swapped in only when one is set; otherwise the caption keeps its
		// own font.
		if(HasCaption && Caption != null) {
			if (HD && HDCaptionFont != null) {
				Caption.font = HDCaptionFont;
			}		
			
			Caption.transform.localPosition = new Vector3(0,0,zSortOrder + 1);
							
			// Taking w and h back out gives the texture's centre, with the caption moved down by
			// CaptionHeightFix.
			Caption.pixelOffset = new Vector2(
				guiTexture.pixelInset.x - w,
				guiTexture.pixelInset.y - h - CaptionHeightFix);
		}
	}
}
