/*
 * Checks CameraController against a car at the origin: where the chase camera sits and looks, and
 * how the C key and a touch on the switch button step through the modes. A junkmode preference
 * fixes the camera on the third mode.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraTests : SceneTest {
	static CameraController Chase (Transform car, bool switchable, params float[] distances) {
		var button = new GameObject("CamSwitch").AddComponent<GUITexture>();
		button.transform.position = new Vector3(1, 1, 0);
		button.texture = new Texture2D(64, 64);
		// Placed at viewport (1,1), this inset covers the top-right 64×64 pixels, so a touch at
		// (10,10) misses and one at (width−10, height−10) hits.
		button.pixelInset = new Rect(-64, -64, 64, 64);
		var cam = new GameObject("Camera");
		cam.AddComponent<Camera>();
		var chase = cam.AddComponent<CameraController>();
		chase.PlayerCar = car;
		chase.Switchable = switchable;
		chase.switchButton = button;
		chase.camSettings = distances.Select(d => new CameraController.CamSettings { target = car, distance = d }).ToArray();
		return chase;
	}
	
	static Transform Car () {
		var car = new GameObject("Player");
		car.AddComponent<Drivetrain>();
		return car.transform;
	}
	
	/// <summary>
	/// The car stays at the origin facing +z, so minus the camera's z after one frame is how far
	/// behind it the camera sits.
	/// </summary>
	static float Behind (CameraController chase) {
		Engine.Frame(.02f);
		return -chase.transform.position.z;
	}
	
	[Fact]
	public void FollowsBehindTheTurnedCarAndWidensTheView () {
		var car = Car();
		// Turned 90° in yaw, the car faces +x, so behind means -x.
		car.eulerAngles = new Vector3(0, 90, 0);
		var chase = Chase(car, false, 5);
		Run(6, car, 1);
		var offset = chase.transform.position - car.position;
		Assert.Equal(-5, offset.x, 2);
		Assert.Equal(0, offset.z, 2);
		Assert.Equal(3, offset.y, 2);
		Assert.Equal(90, chase.transform.eulerAngles.y, 2);
		// Looking at the car raised by height + pitchAngle: 2.5 down over 5.
		Assert.Equal(26.57f, chase.transform.eulerAngles.x, 2);
		Assert.Equal(62.5f, chase.camera.fieldOfView, 3);
	}
	
	[Fact]
	public void KeyAndButtonTouchCycleTheModesAndWrap () {
		var chase = Chase(Car(), true, 4, 6, 8);
		Assert.Equal(4, Behind(chase), 3);
		Input.ReleaseKey(KeyCode.C);
		Assert.Equal(6, Behind(chase), 3);
		Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(10, 10) });
		Assert.Equal(6, Behind(chase), 3);
		Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width - 10, Screen.height - 10) });
		Assert.Equal(8, Behind(chase), 3);
		Input.ReleaseKey(KeyCode.C);
		// Moving on from the third mode wraps to the first.
		Assert.Equal(4, Behind(chase), 3);
	}
	
	[Fact]
	public void JunkmodeStartsOnTheThirdModeAndAFixedCameraIgnoresSwitching () {
		PlayerPrefs.SetInt("StartAsJunkmode", 1);
		var chase = Chase(Car(), false, 4, 6, 8);
		Assert.Equal(8, Behind(chase), 3);
		Assert.False(chase.switchButton.enabled);
		Input.ReleaseKey(KeyCode.C);
		Assert.Equal(8, Behind(chase), 3);
	}
}
