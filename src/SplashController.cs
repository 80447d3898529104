/*
 * Resets time scale and volume, then, once this object's logo reports done or is absent, loads
 * loader_aml if pAgree is stored, else loader_policy.
 */
using UnityEngine;
public class SplashController : MonoBehaviour {
	bool logoUnavailable;
	WsLogoController logo;
	
	void Start() {
		Time.timeScale = 1;
		AudioListener.volume = 1.0f;
		logo = GetComponent<WsLogoController>();
		logoUnavailable = logo == null;
	}
	
	void Update() {
		if(logoUnavailable || logo.done) {
			if (PlayerPrefs.HasKey("pAgree")) {
				Application.LoadLevel("loader_aml");
			} else {
				Application.LoadLevel("loader_policy");
			}
		}
	}
}
