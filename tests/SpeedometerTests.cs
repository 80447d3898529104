/*
 * Checks that the speed readout shows the car's speed in both units, and that its text colour
 * changes once the car goes fast enough.
 */
using UnityEngine;
using Xunit;

public class SpeedometerTests : SceneTest {
	[Fact]
	public void KmhAndMphAgreeAndTurnRedAtTheRedline () {
		var car = new GameObject("Player");
		car.AddComponent<Drivetrain>();
		var kmh = Speedometer(car, DisplayCurrentKmH.Unit.Kmh);
		var mph = Speedometer(car, DisplayCurrentKmH.Unit.Mph);
		// Fifty frames at 10 m/s gives 36 km/h, and 36 / 1.609 ≈ 22.4, which shows as 22.
		Run(1, car.transform, 10);
		Assert.Equal("36", kmh.text);
		Assert.Equal("22", mph.text);
		Assert.Equal(1, kmh.material.color.g, 3);
		// At 70 m/s, or 252 km/h, the readout should be past its redline.
		Run(.1f, car.transform, 70);
		Assert.Equal(0, kmh.material.color.g, 3);
		Assert.Equal(.245f, kmh.material.color.b, 3);
	}
	
	static GUIText Speedometer (GameObject car, DisplayCurrentKmH.Unit unit) {
		var speedo = new GameObject("Speedo");
		var text = speedo.AddComponent<GUIText>();
		var display = speedo.AddComponent<DisplayCurrentKmH>();
		display.CarObject = car;
		display.MphOrKmh = unit;
		return text;
	}
}
