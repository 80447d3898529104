using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the splash logo for DisplayTime seconds, then sets done for the SplashController.
/// </summary>
public class WsLogoController : MonoBehaviour {
	public float DisplayTime = 2;
	
	[HideInInspector]
	public bool done;
	
	IEnumerator Start () {
		yield return new WaitForSeconds(DisplayTime);
		done = true;
	}
}
