/*
 * Marks this trigger passed and bumps the Player's LevelController checkpointCount whenever a
 * collider exits it; with no Player object, Start loads SelectMenu instead.
 */
using UnityEngine;
[RequireComponent(typeof(Collider))]
public class CheckpointZone : MonoBehaviour {
	[HideInInspector]
	public bool passed;
	
	LevelController levelController;
	void Start () {
		if(!GameObject.Find("Player")) {
			Application.LoadLevel("SelectMenu");
		} else {
			levelController = GameObject.Find("Player").GetComponent<LevelController>();
	    	gameObject.collider.isTrigger = true;
		}
	}
	
	void OnTriggerExit (Collider collInfo) {
		levelController.checkpointCount++;
		passed = true;
   }
}
