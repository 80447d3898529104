/*
 * Slides this object along world x or y between StartPosition and TargetPosition over
 * TravelDuration with a coroutine, optionally after StartingOffset seconds. Start may take the
 * current coordinate as the target, shifts both ends by the parent's position when AnimateLocal,
 * snaps to the start and may slide in at once. shwubbleIn and shwubbleOut request a direction,
 * queueing it while a slide runs, and FinalPos reports arrival at the target.
 */
using System.Collections;
using UnityEngine;

public class UiShwubble : MonoBehaviour {
	public float StartPosition = .1f;
	
	public bool ActualPositionIsTarget = true;
	public float TargetPosition = .5f;
	
	public float TravelDuration = 1;
	public bool AutomaticStart = true;
	public bool OffsetOnce;
	public float StartingOffset;
	public ShwubbleAxis AlongAxis;
	
	public bool AnimateLocal;
	public bool DestroyOnTarget;
	
	bool useOffset, isShwubbling, queueOrderDir, queued;
	Transform my;
	
	[HideInInspector]
	public bool FinalPos;
	
	private void Start () {
		my = transform;
		
		// Keeps the lerp divisor above zero; durations over 10 s are cut to 10.
		TravelDuration = Mathf.Clamp(TravelDuration, 0.001f, 10);
		useOffset = StartingOffset > 0;
		
		if(ActualPositionIsTarget) {
			// Read before the object is moved to StartPosition below, so the placed position
			// becomes the destination.
			TargetPosition = AlongAxis == ShwubbleAxis.Horizontal ? my.position.x : my.position.y;
		}

		if(AnimateLocal) {
			// Ends set in the inspector are offset by the parent's world position (a placed target
			// already includes it); with no parent the offset is 0.
			float addVal = AlongAxis == ShwubbleAxis.Horizontal ? (transform.parent ? transform.parent.position.x : 0) : (transform.parent ? transform.parent.position.y : 0);
			StartPosition += addVal;
			if(!ActualPositionIsTarget) TargetPosition += addVal;
		}
		
		if(AlongAxis == ShwubbleAxis.Horizontal) {
			transform.position = new Vector3(StartPosition, my.position.y, my.position.z);
		} else {
			transform.position = new Vector3(my.position.x, StartPosition, my.position.z);
		}
		
		if(DestroyOnTarget || AutomaticStart) {
			StartCoroutine(shwubble(StartPosition, TargetPosition, true));
		}
	}
	
	public void shwubbleIn() {
		FinalPos = false;
		if(!isShwubbling) {
			// Direct requests start from the current coordinate; queued ones in queueLastOrder
			// start from the fixed opposite end.
			float val = AlongAxis == ShwubbleAxis.Horizontal ? transform.position.x : transform.position.y;
			StartCoroutine(shwubble(val, TargetPosition, true));
		} else {
			queueOrderDir = true;
			if(!queued) StartCoroutine(queueLastOrder());
		}
	}
	
	public void shwubbleOut() {
		FinalPos = false;
		if(!isShwubbling) {
			float val = AlongAxis == ShwubbleAxis.Horizontal ? transform.position.x : transform.position.y;
			StartCoroutine(shwubble(val, StartPosition, false));
		} else {
			queueOrderDir = false;
			if(!queued) StartCoroutine(queueLastOrder());
		}
	}
	
	//queue last shwubble order 
	IEnumerator queueLastOrder() {
		queued = true;
		while(isShwubbling) {
			yield return new WaitForEndOfFrame();
		}
		if(queueOrderDir) {
			StartCoroutine(shwubble(StartPosition, TargetPosition, true));
		} else {
			StartCoroutine(shwubble(TargetPosition, StartPosition, false));
		}
		queued = false;
	}
	
	public enum ShwubbleAxis {Horizontal, Vertical};
	
	IEnumerator shwubble(float from, float to, bool toFinalPos) {
		isShwubbling = true;
		if(useOffset) {
			yield return new WaitForSeconds(StartingOffset);
		}
		//setup lerp
		float timeStamp = Time.time;
		float lerp = 0;
		while(lerp < 1) {
			lerp = (Time.time - timeStamp) / TravelDuration;
			if(AlongAxis == ShwubbleAxis.Horizontal) {
				// Only the animated axis changes; the other two coordinates are re-read each
				// frame, so movement on them by other code is kept.
				transform.position = new Vector3(Mathf.Lerp(from, to, lerp), my.position.y, my.position.z);
			} else {
				transform.position = new Vector3(my.position.x, Mathf.Lerp(from, to, lerp), my.position.z);
			}
			yield return new WaitForEndOfFrame();
		}
		//set exact value
		if(AlongAxis == ShwubbleAxis.Horizontal) {
			transform.position = new Vector3(to, my.position.y, my.position.z);
		} else {
			transform.position = new Vector3(my.position.x, to, my.position.z);
		}
		if(DestroyOnTarget) Destroy(gameObject);
		
		if(useOffset && OffsetOnce) {
			useOffset = false;
		}
		// True only after a completed move toward TargetPosition, including Start's automatic one;
		// both request methods clear it at once, even when the move is queued.
		FinalPos = toFinalPos;
		isShwubbling = false;
	}
}
