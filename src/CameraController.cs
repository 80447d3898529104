/*
 * Positions a chase camera each LateUpdate from the active CamSettings preset: yaw and height are
 * damped toward the preset's target, the camera sits distance behind along that yaw, and it aims
 * above the target. Start picks the preset from a stored preference. When Switchable, a touch on
 * switchButton or releasing C cycles the presets.
 */
using System;
using UnityEngine;

public class CameraController : MonoBehaviour {
	
	[Serializable]
	public class CamSettings {
	    public Transform target;
	    public float yawAngle;
		public float distance = 5.0f;
	    public float height = 3.0f;
	    /// <summary>
	    /// Used as a world-unit offset on the look-at height, not as a rotation; with the defaults
	    /// the aim point is 3 - 2.5 = 0.5 above the target, below the camera.
	    /// </summary>
	    public float pitchAngle = -2.5f;
	    public float rotationDamping = 2.05f;
	    public float heightDamping = 8.0f;
		public float baseCamFov = 60;
		public float maxCamFov = 70;
		public float camChangeSpeed = 5;
	}
	
	[HideInInspector]
	public float x;
	[HideInInspector]
	public float y;
	
	public Transform PlayerCar;
	public bool Switchable;
	public GUITexture switchButton;
	
	public CamSettings[] camSettings;
	
	[HideInInspector]
	public Transform myTransform, myStaticTransform;
	
	private float currentYawRotationAngle;
	private float wantedYawRotationAngle;
	private float currentHeight;
	private float wantedHeight;
	
	private float deltaPitchAngle;
	private Vector3 deltaMovement;

	private Vector3 oldVelocity;
	private Vector3 deltaVelocity;
	private Vector3 velocity;
	private Vector3 accel;
	private float centrifugalAccel;
	
	Quaternion rotation;
	Drivetrain drivetrain;
	int camIndex;
	
	void Start () {		
		myTransform = transform;
		myStaticTransform = transform;
		
		camera.fieldOfView = camSettings[camIndex].baseCamFov;

		drivetrain = PlayerCar.GetComponent<Drivetrain>();
		
		if(!Switchable) switchButton.enabled = false;
		
		if (PlayerPrefs.HasKey("StartAsJunkmode")) {
			// A nonzero value selects preset index 2, so the array then needs at least three
			// entries; without the key camIndex stays 0, the preset the FOV above was taken from.
			camIndex = (PlayerPrefs.GetInt("StartAsJunkmode") != 0) ? 2 : 0;
		}
		
		Debug.Log("CamMode:"+ (camIndex+1) +"/"+ camSettings.Length);
		
	}
	
	void LateUpdate () {
		if(Switchable) {
			for(int i =0;i< Input.touchCount;++i) {
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began && switchButton != null && switchButton.texture != null && switchButton.HitTest(touch.position)) {
					camIndex = (camIndex + 1) % camSettings.Length;
					// Unreachable for a positive length, since camIndex starts at zero or above.
					if(camIndex < 0) camIndex += camSettings.Length;
				}
			}
			if(Input.GetKeyUp(KeyCode.C)) {
				camIndex = (camIndex + 1) % camSettings.Length;
				if(camIndex < 0) camIndex += camSettings.Length;
				Debug.Log("CamMode:"+ (camIndex+1) +"/"+ camSettings.Length);
			}
		}
		
		if(camSettings.Length > 0) {
				
			float NormVelo = drivetrain.velo/2;
		
			// Steps from baseCamFov toward maxCamFov by camChangeSpeed * velo / 2, starting from
			// base each frame: with speed 5, velo 2 gives 65, and velo 4 or more caps at 70.
			camera.fieldOfView = Mathf.MoveTowards(camSettings[camIndex].baseCamFov, camSettings[camIndex].maxCamFov, camSettings[camIndex].camChangeSpeed * NormVelo);

			wantedYawRotationAngle = camSettings[camIndex].target.eulerAngles.y + camSettings[camIndex].yawAngle;
			currentYawRotationAngle = myTransform.eulerAngles.y;
		
			wantedHeight = camSettings[camIndex].target.position.y + camSettings[camIndex].height;
			currentHeight = myTransform.position.y;
		
			// The fraction is rotationDamping * deltaTime, so 2.05 at 60 fps closes about 3% of
			// the gap per frame; LerpAngle wraps, so moving from 350 toward 10 crosses 0.
			currentYawRotationAngle = Mathf.LerpAngle(currentYawRotationAngle, wantedYawRotationAngle, camSettings[camIndex].rotationDamping * Time.deltaTime);
			
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, camSettings[camIndex].heightDamping * Time.deltaTime);
			
			var currentRotation = Quaternion.Euler(0, currentYawRotationAngle, 0);
			
			myTransform.position = camSettings[camIndex].target.position;
			// Only x and z come from the yaw offset; y is replaced by the damped height next.
			myTransform.position -= currentRotation * Vector3.forward * camSettings[camIndex].distance;
			myTransform.position = new Vector3(myTransform.position.x, currentHeight, myTransform.position.z);

			myTransform.LookAt(new Vector3(camSettings[camIndex].target.position.x, camSettings[camIndex].target.position.y + camSettings[camIndex].height + camSettings[camIndex].pitchAngle, camSettings[camIndex].target.position.z));

		}
	}
}
