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
		
		var baseColor = new Color(1, 1, 1, .8f);
		var redlineColor = new Color(1, 0, 0.245f, .8f);
		
		var rpmRange = drivetrain.maxRPM - drivetrain.minRPM;
		var rpmAboveRange = drivetrain.rpm - rpmRange;
		
		// Blends white toward red as rpm rises from maxRPM - minRPM to maxRPM; the divisor equals
		// minRPM.
		guiText.material.color = Color.Lerp(baseColor, redlineColor, rpmAboveRange/(drivetrain.maxRPM - rpmRange));
	}
}
