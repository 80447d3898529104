/*
 * Builds a race scene in code and runs 250 frames of a car accelerating past a checkpoint, while
 * scripted input switches the chase camera and fades out a banner. It then builds the splash scene
 * twice, first without and then with the "pAgree" preference. Settings are assigned while an
 * object is inactive and applied by SetActive(true), so each builder wakes with its fields already
 * filled. Each frame the host moves the car and injects input before Engine.Frame runs the
 * scripts. Every 25th frame it reads back the speedometer, camera and checkpoint count, and
 * PrintChange prints the HUD and banner state only when it differs from the last print.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part: builds the race and splash scenes as their scene files would, with the
/// scripts of src/ and their settings, and runs frames, printing what the scripts produce.
/// </summary>
static class Program {
	const float Step = .02f;
	/// <summary>
	/// Last value printed under each label, kept for the whole run so PrintChange can skip repeats.
	/// </summary>
	static Dictionary<string, string> printed = new Dictionary<string, string>();

	static void Main () {
		Race();
		Splash();
		// The second splash run differs from the first only in this preference, which stays in
		// memory between the runs.
		PlayerPrefs.SetInt("pAgree", 1);
		Splash();
	}

	static void Race () {
		var car = new GameObject("Player");
		car.AddComponent<Drivetrain>().topSpeed = 40;
		var level = car.AddComponent<LevelController>();
		car.AddComponent<Collider>();

		// Objects whose scripts read their settings in Awake are filled in while inactive.
		var camSwitch = new GameObject("CamSwitch");
		camSwitch.SetActive(false);
		camSwitch.transform.position = new Vector3(1, 1, 0);
		var switchBuilder = camSwitch.AddComponent<UiTextureBuilder>();
		switchBuilder.SubPath = "Hud";
		switchBuilder.TexName = "camswitch";
		switchBuilder.Capable = UiTextureBuilder.Capabilities.NoneCapable;
		switchBuilder.AnchorAt = UiTextureBuilder.Anchors.TopRight;
		camSwitch.SetActive(true);

		var cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		var chase = cam.AddComponent<CameraController>();
		chase.PlayerCar = car.transform;
		chase.Switchable = true;
		// Read only after camSwitch has been activated, so this is the texture as its builder left
		// it on waking.
		chase.switchButton = switchBuilder.my;
		chase.camSettings = new[] {
			new CameraController.CamSettings { target = car.transform, camChangeSpeed = .5f },
			new CameraController.CamSettings { target = car.transform, camChangeSpeed = .5f, distance = 8, height = 4 },
			new CameraController.CamSettings { target = car.transform, camChangeSpeed = .5f, distance = 3, height = 1.5f }
		};

		var speedo = new GameObject("Speedo");
		var speedText = speedo.AddComponent<GUIText>();
		speedo.AddComponent<DisplayCurrentKmH>().CarObject = car;

		var caption = new GameObject("HudCaption").AddComponent<GUIText>();
		var hud = new GameObject("Hud");
		hud.SetActive(false);
		var hudBuilder = hud.AddComponent<UiTextureBuilder>();
		hudBuilder.SubPath = "Hud";
		hudBuilder.TexName = "speedo";
		var hudPos = hud.AddComponent<HudGuiPos>();
		hudPos.position = new HudGuiPos.Positions {
			basicMode = new HudGuiPos.Positions.BasicMode { widthAdd = 250, heigthSub = 150 },
			hdMode = new HudGuiPos.Positions.HDMode { widthAdd = 540, heigthSub = 320 }
		};
		hudPos.HDTexture = Resources.Load<Texture2D>("UI/Hud/speedo_HD");
		hudPos.HasCaption = true;
		hudPos.Caption = caption;
		hudPos.CaptionHeightFix = 12;
		hud.SetActive(true);

		var title = new GameObject("Title");
		title.SetActive(false);
		var titleBuilder = title.AddComponent<UiTextBuilder>();
		titleBuilder.SubPath = "Fonts";
		titleBuilder.FontName = "hud";
		titleBuilder.AdoptToSize = UiTextBuilder.AdoptSizeMode.LdHd;
		title.SetActive(true);
		Console.WriteLine("Title font: " + titleBuilder.element.font.name);

		var banner = new GameObject("Banner");
		banner.SetActive(false);
		banner.transform.position = new Vector3(.5f, .9f, 0);
		var bannerBuilder = banner.AddComponent<UiTextureBuilder>();
		bannerBuilder.SubPath = "Hud";
		bannerBuilder.TexName = "banner";
		bannerBuilder.Capable = UiTextureBuilder.Capabilities.Low;
		bannerBuilder.LanguageCheck = true;
		var fade = banner.AddComponent<UiFade>();
		fade.StartingOffset = .5f;
		fade.OffsetOnce = true;
		var slide = banner.AddComponent<UiShwubble>();
		slide.AlongAxis = UiShwubble.ShwubbleAxis.Vertical;
		banner.SetActive(true);
		Console.WriteLine("Banner texture: " + bannerBuilder.my.texture.name);

		var zone = new GameObject("Checkpoint");
		zone.transform.position = new Vector3(0, 0, 30);
		zone.AddComponent<CheckpointZone>();

		bool passed = false;
		// 250 frames of 0.02 s cover 5 s. Each frame adds 8·t·0.02 m, so the speed is 8t m/s and
		// reaches 40 m/s, the topSpeed, at t=5. After n frames the car is 0.0032·n(n+1)/2 m along
		// z: it first passes the checkpoint's 30 m at frame 137 (t≈2.74 s) and ends near 100.4 m.
		for(int frame = 1; frame <= 250; ++frame) {
			float t = frame * Step;
			// Driving: the car speeds up along its heading at 8 m/s².
			car.transform.position += car.transform.forward * (8 * t * Step);
			// The C key release here and, at frame 100, a touch near the top-right corner over the
			// camSwitch button placed at viewport (1,1) each move the camera to its next mode.
			if(frame == 50) Input.ReleaseKey(KeyCode.C);
			if(frame == 100) Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(Screen.width - 10, Screen.height - 10) });
			// From t=3 s the banner fades out and slides out, so the later Banner lines show its
			// colour and y changing.
			if(frame == 150) {
				fade.FadeOut();
				slide.shwubbleOut();
			}
			// No physics runs here, so the host delivers OnTriggerExit itself, once, on the first
			// frame the car is past the zone's z.
			if(!passed && car.transform.position.z > zone.transform.position.z) {
				zone.SendMessage("OnTriggerExit", car.collider);
				passed = true;
			}
			// Runs after the move, so Drivetrain's Update measures this frame's displacement over
			// Step.
			Engine.Frame(Step);
			if(frame % 25 != 0) continue;
			// The mode is the entry whose distance the camera keeps from the car.
			var behind = cam.transform.position - car.transform.position;
			// Horizontal distance only, so the camera's height does not count.
			var distance = Math.Sqrt(behind.x * behind.x + behind.z * behind.z);
			// FindIndex gives -1 while the camera is between two distances, so such frames print
			// mode 0; a match gives the 1-based entry.
			int mode = Array.FindIndex(chase.camSettings, s => Math.Abs(s.distance - distance) < .01) + 1;
			Console.WriteLine("t=" + t.ToString("F1") + "s speed " + speedText.text + " km/h " + speedText.material.color
				+ " | camera " + cam.transform.position + " fov " + chase.camera.fieldOfView.ToString("F1") + " mode " + mode
				+ " | checkpoints " + level.checkpointCount);
			PrintChange("HUD inset", hudBuilder.my.pixelInset + " caption at " + caption.pixelOffset.x + "," + caption.pixelOffset.y);
			PrintChange("Banner", bannerBuilder.my.color + " at y=" + banner.transform.position.y.ToString("F2"));
		}
	}

	static void Splash () {
		// In the stub this destroys every object left from the race. The loop below runs frames
		// until a script loads another level; the logo sets done after DisplayTime, here 1 s or 50
		// frames.
		Application.LoadLevel("Splash");
		var splash = new GameObject("Splash");
		splash.AddComponent<SplashController>();
		splash.AddComponent<WsLogoController>().DisplayTime = 1;
		while(Application.loadedLevelName == "Splash") Engine.Frame(Step);
		Console.WriteLine("Splash loaded level: " + Application.loadedLevelName);
	}

	static void PrintChange (string label, string value) {
		string last;
		// The first value for a label always prints, since it has no entry yet.
		if(printed.TryGetValue(label, out last) && last == value) return;
		printed[label] = value;
		Console.WriteLine("  " + label + ": " + value);
	}
}
