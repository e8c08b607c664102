/*
 * Drives the run scene through scripted command strings and checks game state, scene objects,
 * saved files and logged lines. It covers the pedals, camera, HUD, goal bonus, fuel, pickups, air
 * time, flips, run endings, pause menu, track meshes and helper objects. Most tests call StartRun,
 * pass steps to Run, then read Global and objects found by name. Car and Drive look v1 up again on
 * every access, so they still point at the live car after a restart reloads the scene.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : GameTest
{
	static GameObject Car
	{
		get { return GameObject.Find("v1"); }
	}

	static Drive Drive
	{
		get { return Car.GetComponent<Drive>(); }
	}

	/// <summary>
	/// Each test that ends a run passes the reason it expects: 1 for a fall, 2 for an empty tank
	/// and 3 for the head touching the ground. The DieReason image must also have a texture.
	/// </summary>
	static void AssertTheRunEnded(int reason)
	{
		Assert.Equal("GameOver", Global.CurrentUI);
		Assert.Equal(reason, Global.DieNum);
		Assert.NotNull(GameObject.Find("DieReason").GetComponent<RawImage>().texture);
	}

	[Fact]
	public void ThePedalsDriveTheWheelsForwardAndBackwardAndNoPedalFreesThem()
	{
		StartRun();
		// Two frames let the input reach the wheel motor and the body torque before they are read.
		Run("press D", "frames 2");
		Assert.Equal(CarStatusEnum.Speedup, Global.CarStatus);
		Assert.True(Drive.backWheel.useMotor);
		Assert.Equal(-1100, Drive.backWheel.motor.motorSpeed);
		Assert.Equal(1.5f, Car.GetComponent<Rigidbody2D>().torque);
		Assert.True(GameObject.Find("EngineSound").GetComponent<AudioSource>().isPlaying);

		Run("press A", "frames 2");
		Assert.Equal(CarStatusEnum.Brake, Global.CarStatus);
		Assert.Equal(520, Drive.backWheel.motor.motorSpeed);
		Assert.Equal(-2f, Car.GetComponent<Rigidbody2D>().torque);

		// D is still held, so releasing only A takes the status back to Speedup and not to None.
		Run("release A", "frames 1");
		Assert.Equal(CarStatusEnum.Speedup, Global.CarStatus);
		Run("release D", "frames 1");
		Assert.Equal(CarStatusEnum.None, Global.CarStatus);
		Assert.False(Drive.frontWheel.useMotor);
		Assert.False(Drive.backWheel.useMotor);
		Assert.False(GameObject.Find("EngineSound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void APedalBrakesWhenTheCarRollsTheOtherWayAndTheSkidSoundFollowsTheSoundSetting()
	{
		StartRun();
		// The car rolls backward at -2 while Advance is held, so the back wheel brakes: its motor
		// speed is 0 and its torque is capped at 30, which also starts the skid sound.
		Run("click GameUI_ButtonAdvance", "speed v1 -2 0", "frames 2");
		Assert.Equal(0, Drive.backWheel.motor.motorSpeed);
		Assert.Equal(30, Drive.backWheel.motor.maxMotorTorque);
		Assert.True(GameObject.Find("SkidSound").GetComponent<AudioSource>().isPlaying);

		Run("click GameUI_ButtonAdvanceStop", "frames 2");
		// With SoundPlay at 0, the same braking case on the front wheel leaves the skid sound
		// silent.
		Global.myUserData.SoundPlay = 0;
		Run("click GameUI_ButtonRetreat", "speed v1 2 0", "frames 2");
		Assert.Equal(0, Drive.frontWheel.motor.motorSpeed);
		Assert.False(GameObject.Find("SkidSound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheCameraMovesBackAsTheSpeedPassesTwenty()
	{
		StartRun();
		Run("speed v1 15 0", "frames 5");
		float z = Camera.main.transform.position.z;
		// At speed 15 the camera stays within 0.1 of z -10. At 25 it must move back by more than
		// 0.04 within ten frames.
		Assert.InRange(z, -10.1f, -10f);
		Run("speed v1 25 0", "frames 10");
		Assert.True(Camera.main.transform.position.z < z - 0.04f);
	}

	[Fact]
	public void TheHudShowsMetresFuelAndScoreAndPassingTheGoalPaysItsBonus()
	{
		StartRun();
		// The expected strings imply that metres are 0.7 of the x position: x 100 shows 70m, x 580
		// shows 406m and x 200 shows 140m.
		Run("place v1 100 8", "frames 1");
		Assert.Equal("70m/400m(Best:0m)", Text("meters"));
		Assert.Equal(Global.Oil, GameObject.Find("fuel").GetComponent<Image>().fillAmount, 2);

		// 406m passes the 400m goal. Coins rise from 0 to 500 and the next goal becomes 800m.
		Run("place v1 580 8", "frames 2");

		// The goal bonus goes to coins, so the run score stays 0.
		Assert.Equal(0, Global.Score);
		Assert.Equal(500, Global.myUserData.coin);
		Assert.Equal("406m/800m(Best:0m)", Text("meters"));
		Assert.Equal("Score：0", Text("score"));

		// 0.7 × 5715 gives about 4000m, which leaves the coins at 15500 and the saved goal at
		// 4000.
		Run("place v1 5715 8", "frames 10");
		Assert.Equal(15500, Global.myUserData.coin);
		Assert.Equal(4000, Global.myUserData.mapList[0].AimNum);
		// Dropping the car below the track ends the run with a score of 0, so the coins stay at
		// 15500.
		Run("place v1 100 -70", "frames 2");
		Assert.Equal(15500, Global.myUserData.coin);
	}

	[Fact]
	public void ALaterRunStartsAtTheSavedGoal()
	{
		OpenUpgradePage();
		// A saved goal of 1500 is set before Play. Driving to x 2200 gives 1540m, which passes it:
		// coins become 2000 and the goal moves to 2500.
		Global.myUserData.mapList[0].AimNum = 1500;
		Run("click UpgradeCar_RightButton", "frames 2", "place v1 2200 8", "frames 5");

		Assert.Equal(2000, Global.myUserData.coin);
		Assert.Equal(2500, Global.myUserData.mapList[0].AimNum);
	}

	[Fact]
	public void TheTankBurnsByTimeAFuelCanFillsItAndAnEmptyTankEndsTheRun()
	{
		StartRun();
		float before = Global.Oil;
		Run("frames 60");
		// Sixty frames burn 0.03 of the tank, which is 0.0005 a frame.
		Assert.Equal(before - 0.03f, Global.Oil, 4);

		Run("touch v1 oil(Clone)");
		Assert.Equal(1f, Global.Oil, 2);

		// This remainder is used up within two frames, which ends the run with reason 2.
		Global.Oil = 0.0001f;
		Run("frames 2");
		AssertTheRunEnded(2);
	}

	[Fact]
	public void OnlyTheSelectedCarCollectsACoinAndCoin100PaysOnAnyCollision()
	{
		StartRun();
		// Coin100 is not the selected car, so its touch collects nothing.
		Run("touch Coin100 gold200A(Clone)");
		Assert.Equal(0, Global.Score);

		Run("touch v1 gold200A(Clone)");
		Assert.Equal(200, Global.Score);
		Assert.True(GameObject.Find("coinSound").GetComponent<AudioSource>().isPlaying);

		// Coin100 hitting Pickups adds 200 whatever it hits, then removes itself from the scene.
		Run("hit Coin100 Pickups");
		Assert.Equal(400, Global.Score);
		Assert.Null(GameObject.Find("Coin100"));
	}

	[Fact]
	public void PickupsAreLaidOnTheGroundEveryFiftyUnits()
	{
		StartRun();
		Oil[] cans = Object.FindObjectsOfType<Oil>();
		// There are 34 fuel cans. The first sits at x 50, 2.3 above the ground height there, and
		// coins sit 1.8 above the ground.
		Assert.Equal(34, cans.Length);
		Assert.Equal(50, cans[0].transform.position.x, 3);
		Assert.Equal(Scenes.Height(0, 50) + 2.3f, cans[0].transform.position.y, 1);
		Coin20[] coins = Object.FindObjectsOfType<Coin20>();
		Assert.True(coins.Length > 100);
		Assert.Equal(Scenes.Height(0, 53) + 1.8f, coins[0].transform.position.y, 1);
	}

	[Fact]
	public void AirTimePaysItsTiersAndTheCountShowsOnTheResults()
	{
		StartRun();
		// Each block of 36 airborne frames reaches the next tier: the score runs 25, 125, 325,
		// 825, which adds 25, 100, 200 and 500.
		Run("leave v1 Map0", "frames 36");
		Assert.Equal(25, Global.Score);
		Assert.Equal("AIR TIME +25", Text("AirTime").Replace("\n", " "));
		Run("frames 36");
		Assert.Equal(125, Global.Score);
		Run("frames 36");
		Assert.Equal(325, Global.Score);
		Run("frames 36");
		Assert.Equal(825, Global.Score);
		Assert.Equal("AIR TIME +500", Text("AirTime").Replace("\n", " "));

		// Once the car is back on the ground, further frames pay nothing.
		Run("touch v1 Map0", "frames 36");
		Assert.Equal(825, Global.Score);
		// A fall ends the run so that the results screen can show the air time count.
		Run("place v1 10 -70", "frames 2");
		Assert.Equal("AIR TIME : 1", Text("AirTime"));
	}

	[Fact]
	public void TurningOverThroughUpsideDownPaysAFlip()
	{
		StartRun();
		// Rotating through 180 and then 270 degrees counts as one flip worth 1000.
		Run("frames 5", "place v1 100 8 180", "frames 3", "place v1 100 8 270", "frames 2");

		Assert.Equal(1000, Global.Score);
		Assert.Equal("1×FLIP", Text("Flips"));
		Run("place v1 10 -70", "frames 2");
		Assert.Equal("FLIP : 1", Text("Flip"));
	}

	[Fact]
	public void AFallEndsTheRunWithTheResultsPaidSavedAndShown()
	{
		StartRun();
		// A fall at x 200 records 140m, and the 500 collected becomes coins, best distance and
		// saved data.
		Run("place v1 200 8", "touch v1 gold500A(Clone)", "place v1 200 -70", "frames 2");

		AssertTheRunEnded(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("DISTANCE : 140m", Text("Distance"));
		Assert.Equal("COINS : 500", Text("Coins"));
		Assert.Equal(500, Global.myUserData.coin);
		Assert.Equal(140, Global.myUserData.mapList[0].bestDistance);
		Assert.Contains("\\u0022bestDistance\\u0022:140", File.ReadAllText(Path.Combine(Data, "PlayerPrefs.json")));
		Assert.Equal(512, GameObject.Find("Photo").GetComponent<RawImage>().texture.width);
		Assert.Contains("[ads] interstitial", Logged);
		Assert.False(GameObject.Find("GameMusic").GetComponent<AudioSource>().isPlaying);

		Run("click GameOver_ContinueButton", "frames 2");
		Assert.Equal("UI", Application.loadedLevelName);
		Assert.Equal("SelectMap", Global.CurrentUI);
	}

	[Fact]
	public void TheDriversHeadTouchingTheGroundEndsTheRunAsATurnover()
	{
		StartRun();
		Run("touch diepoint Map0", "frames 3");
		AssertTheRunEnded(3);
	}

	[Fact]
	public void ThePauseMenuStopsTimeResumesRestartsAndExits()
	{
		StartRun();
		Run("click GameChoose");
		float fuel = Global.Oil;
		Run("frames 10");
		// While paused, ten frames burn no fuel. After Resume the tank drains again.
		Assert.Equal(fuel, Global.Oil);
		Run("click GameResume", "frames 10");
		Assert.True(Global.Oil < fuel);

		// Restart after collecting a coin must reset the score to 0 and put the car back at x 0.
		Run("place v1 100 8", "touch v1 gold100A(Clone)", "click GameChoose", "click GameRestart", "frames 2");
		Assert.Equal("map0", Application.loadedLevelName);
		Assert.Equal(0, Global.Score);
		Assert.Equal(0f, Car.transform.position.x);
		Assert.True(GameObject.Find("GameUI").activeSelf);

		Run("click GameChoose", "click GameReexit", "frames 2");
		Assert.Equal("UI", Application.loadedLevelName);
		Assert.Equal("SelectMap", Global.CurrentUI);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TheTrackBuildsItsMeshesAndTheBridgeIsLaidAndPinnedAtBothEnds()
	{
		StartRun();
		Vector2[] outline = GameObject.Find("Map0").GetComponent<PolygonCollider2D>().points;
		Mesh road = GameObject.Find("Map0").GetComponent<MeshFilter>().mesh;
		// The road has two vertices per outline point, and vertex 2 is outline point 1 at depth 5.
		Assert.Equal(outline.Length * 2, road.vertices.Length);
		Assert.Equal(new Vector3(outline[1].x, outline[1].y, 5), road.vertices[2]);
		Mesh fill = GameObject.Find("Fill").GetComponent<MeshFilter>().mesh;
		Assert.Equal(-100, fill.vertices[1].y);
		Assert.Equal(fill.vertices.Length, fill.normals.Length);

		BridgeNode[] planks = Object.FindObjectsOfType<BridgeNode>();
		Assert.Equal(10, planks.Length);
		Vector3 start = GameObject.Find("Bridge").transform.position;
		Vector3 end = GameObject.Find("EndPoint").transform.position;
		// The first plank's left joint has no body, so its anchor is the world point at the bridge
		// start. Neighbouring planks link to each other, and the last plank reaches EndPoint.
		Assert.Equal((Vector2)start, planks[0].leftJoint.connectedAnchor);
		Assert.Null(planks[0].leftJoint.connectedBody);
		Assert.Equal(planks[1].GetComponent<Rigidbody2D>(), planks[0].rightJoint.connectedBody);
		Assert.Equal(planks[0].GetComponent<Rigidbody2D>(), planks[1].leftJoint.connectedBody);
		Assert.Equal(end.x, planks[9].rightJoint.connectedAnchor.x, 3);
		// The first plank sits one unit right of the bridge start.
		Assert.Equal(start.x + 1, planks[0].transform.position.x, 3);
	}

	[Fact]
	public void TheHelpersFollowTurnPinAndShowAsTheyShould()
	{
		StartRun();
		Transform camera = Camera.main.transform;
		Vector3 offset = camera.position - Car.transform.position;
		Run("place v1 40 5 30", "frames 1");
		Assert.Equal(40 + offset.x, camera.position.x, 3);
		Assert.Equal(0f, GameObject.Find("Flag").transform.eulerAngles.z, 3);
		Assert.Equal(-1f, GameObject.Find("shadow").transform.forward.y, 3);
		Assert.Equal(-1.4f, GameObject.Find("shadow").transform.position.y - Car.transform.position.y, 3);
		Transform head = GameObject.Find("diepoint").transform;
		// The head is moved out of place here, and one frame later it must be back at (0, 0.9)
		// with angle 165.
		head.localPosition = new Vector3(3, 3, 0);
		head.localEulerAngles = new Vector3(0, 0, 200);
		Run("frames 1");
		Assert.Equal(new Vector3(0, 0.9f, 0), head.localPosition);
		Assert.Equal(165f, head.localEulerAngles.z);
		Transform spring = GameObject.Find("Spring").transform;
		Vector3 aim = (GameObject.Find("FrontWheel").transform.position - spring.position).normalized;
		Assert.Equal(aim.x, spring.right.x, 3);

		// The log must hold Press before up, and CutImage.png must exist after 301 frames.
		Run("click Pressed", "click Unpressed", "frames 301");
		Assert.Equal(new[] { "Press", "up" }, Logged.FindAll(line => line == "Press" || line == "up"));
		Assert.True(File.Exists(Path.Combine(Data, "CutImage.png")));
	}
}
