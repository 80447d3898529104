using UnityEngine;

public class DisplayCurrentKmH : MonoBehaviour {
	public enum Unit {Kmh, Mph}
	public GameObject CarObject;
	public Unit MphOrKmh;
	Drivetrain drivetrain;
	float factor, digitalSpeedVelo, absVelo;
	
	void Start () {
		drivetrain = CarObject.GetComponent<Drivetrain>();
		
		// Multiplies drivetrain.velo (m/s) into the displayed speed unit.
		factor = MphOrKmh == Unit.Kmh ? 3.6f : 2.237f;

	}
	
	/// <summary>
	/// Runs on every GUI event, possibly several times per frame.
	/// </summary>
	void OnGUI () {
		absVelo = Mathf.Abs(drivetrain.velo);
		digitalSpeedVelo = absVelo * factor;
		
		guiText.text = "" + Mathf.Round(digitalSpeedVelo);
		
		var bc = new Color(1, 1, 1, .8f);
		var tc = new Color(1, 0, 0.245f, .8f);
		
		var fHelper = drivetrain.maxRPM - drivetrain.minRPM;
		var fHelper1 = drivetrain.rpm - fHelper;
		
		// Blends white toward red as rpm rises above maxRPM - (maxRPM - minRPM), i.e. above
		// minRPM.
		guiText.material.color = Color.Lerp(bc, tc, fHelper1/(drivetrain.maxRPM - fHelper));
	}
}
