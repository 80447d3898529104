/*
 * Fades the GUIText or GUITexture on this object between StartingColor and TargetColor with a
 * coroutine, optionally after StartingOffset seconds. Start removes the component when neither
 * exists, snaps to StartingColor and may fade in at once. FadeIn and FadeOut ask for a direction,
 * queueing it while a fade runs.
 */
using System.Collections;
using UnityEngine;

public class UiFade : MonoBehaviour {
	public Color StartingColor = Color.clear;
    public bool UseAcutalColorAsTarget = true;
	public Color TargetColor = Color.grey;
	public float TravelDuration = 1;
	public bool AutomaticStart = true;
	public bool OffsetOnce;
	public float StartingOffset;
	public bool DestroyOnTarget;
	
	bool useOffset, isText, colorIsShwubbling, queueOrderDir, queued;

	private void Start() {
		//happy fixing for every old / corrupt object
		if (gameObject.GetComponent<GUIText>() == null && gameObject.GetComponent<GUITexture>() == null) {
			Destroy(this);
			return;
		}
		
		isText = gameObject.GetComponent<GUIText>() != null;
		
		// Keeps the lerp divisor in shwubbleColor above zero.
		TravelDuration = Mathf.Clamp(TravelDuration, 0.001f, 10);
		useOffset = StartingOffset > 0;

		if(UseAcutalColorAsTarget) {
			TargetColor = isText ? guiText.color : guiTexture.color;
		}
		
		if(isText) {
			guiText.color = StartingColor;
		} else {
			guiTexture.color = StartingColor;
		}
		
		if(DestroyOnTarget || AutomaticStart) {
			StartCoroutine(shwubbleColor(StartingColor, TargetColor));
		}
	}

	public void HideImmediate() {
		if(isText) {
			guiText.color = StartingColor;
		} else {
			guiTexture.color = StartingColor;
		}	
	}
	
	public void FadeIn() {
		if(!colorIsShwubbling) {
			StartCoroutine(shwubbleColor(StartingColor, TargetColor));
		} else {
			queueOrderDir = true;
			// Only one queue coroutine runs; repeated calls just overwrite queueOrderDir, so the
			// last request wins.
			if(!queued) StartCoroutine(queueLastOrder());
		}
	}
	
	public void FadeOut() {
		if(!colorIsShwubbling) {
			StartCoroutine(shwubbleColor(TargetColor, StartingColor));
		} else {
			queueOrderDir = false;
			if(!queued) StartCoroutine(queueLastOrder());
		}
	}
	
	//queue last shwubble order 
	IEnumerator queueLastOrder() {
		queued = true;
		while(colorIsShwubbling) {
			yield return new WaitForEndOfFrame();
		}
		// The queued fade runs between the fixed end colours, not from the colour the finished
		// fade left.
		if(queueOrderDir) {
			StartCoroutine(shwubbleColor(StartingColor, TargetColor));
		} else {
			StartCoroutine(shwubbleColor(TargetColor, StartingColor));
		}
		queued = false;
	}
	
	IEnumerator shwubbleColor(Color from, Color to) {
		colorIsShwubbling = true;
		if(useOffset) {
			yield return new WaitForSeconds(StartingOffset);
		}
		//setup lerp
		float timeStamp = Time.time;
		float lerp = 0;
		while(lerp < 1) {
			// On the last frame lerp can pass 1, which Color.Lerp clamps: with duration 1, a frame
			// at 1.02 s ends the loop, and the exact colour is set after it.
			lerp = (Time.time - timeStamp) / TravelDuration;
			if(isText) { 
				guiText.color = Color.Lerp(from, to, lerp);
			} else {
				guiTexture.color = Color.Lerp(from, to, lerp);
			}
			yield return new WaitForEndOfFrame();
		}
		//set exact value
		if(isText) {
			guiText.color = to;
		} else {
			guiTexture.color = to;
		}
		if(DestroyOnTarget) Destroy(gameObject);
		
		// With OffsetOnce the delay applies to the first fade only.
		if(useOffset && OffsetOnce) {
			useOffset = false;
		}
		colorIsShwubbling = false;
	}
}
