using UnityEngine;

/// <summary>
/// The player car's speed and engine revs, measured from how far the car moved each frame.
/// </summary>
public class Drivetrain : MonoBehaviour {
	public float minRPM = 800;
	public float maxRPM = 6400;
	// Speed in m/s at which the engine reaches maxRPM.
	public float topSpeed = 60;
	
	// Signed speed along the car's forward axis, in m/s.
	[HideInInspector]
	public float velo;
	[HideInInspector]
	public float rpm;
	
	Vector3 lastPosition;
	
	void Start () {
		lastPosition = transform.position;
	}
	
	void Update () {
		if(Time.deltaTime > 0) {
			velo = Vector3.Dot(transform.position - lastPosition, transform.forward) / Time.deltaTime;
		}
		lastPosition = transform.position;
		rpm = Mathf.Lerp(minRPM, maxRPM, Mathf.Abs(velo) / topSpeed);
	}
}
