// The scenes and prefabs, built in code in place of Unity's scene and prefab files: each holds just the
// objects, components and values that the game's scripts look up.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register must run once before any scene is loaded. Prefab builders run at once inside
/// RegisterPrefab, while scene builders run again on every load.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// MapPrices[i - 1] belongs to MapButton i. CarPrices[i] belongs to CarButton i, so car 0 costs
	/// nothing.
	/// </summary>
	static readonly int[] MapPrices = { 100000, 200000, 350000 };
	static readonly int[] CarPrices = { 0, 100000, 250000, 500000, 750000, 1000000 };
	static PhysicsMaterial2D ground;

	public static void Register()
	{
		// The material is made before the car prefabs are built, because BuildCar reads it at
		// build time. As a result, all six cars share this one instance.
		ground = new PhysicsMaterial2D();
		Engine.RegisterScene("LoadScene", () => new GameObject("LoadScene").AddComponent<LoadScene>());
		Engine.RegisterScene("UI", BuildUI);
		// Each lambda captures its own copy. Capturing i itself would leave all four builders
		// holding its final value, 4.
		for (int i = 0; i < 4; i++)
		{
			int map = i;
			Engine.RegisterScene("map" + map, () => BuildMap(map));
		}
		Engine.RegisterPrefab("Canvas", BuildCanvas);
		for (int i = 1; i <= 6; i++)
		{
			int car = i;
			// This gives cars v1 to v6, each built with its id.
			Engine.RegisterPrefab("v" + car, root => BuildCar(root, car));
		}
		Engine.RegisterPrefab("BridgePart", root =>
		{
			root.AddComponent<Rigidbody2D>();
			root.AddComponent<Collider2D>();
			BridgeNode node = root.AddComponent<BridgeNode>();
			node.leftJoint = root.AddComponent<DistanceJoint2D>();
			node.rightJoint = root.AddComponent<DistanceJoint2D>();
		});
		Engine.RegisterPrefab("oil", root =>
		{
			Trigger(root);
			root.AddComponent<Oil>();
		});
		Coin("gold100A", 100);
		Coin("gold200A", 200);
		Coin("gold500A", 500);
	}

	/// <summary>The height of a map's ground at x: rolling hills, rougher on the later maps.</summary>
	public static float Height(int map, float x)
	{
		// The first wave has amplitude 6 and stretches as the map number grows; the second has
		// amplitude 1 + map. At x = 0 both waves are zero, so every map starts at height 0.
		return (float)(6 * Math.Sin(x / (40.0 + 10 * map)) + (1 + map) * Math.Sin(x / 9.0));
	}

	static void BuildUI()
	{
		// The UI scene has only a camera carrying LoadDataUI, the point where the car is shown,
		// and the music.
		Camera(0, 0).AddComponent<LoadDataUI>();
		new GameObject("CarPoint").transform.position = new Vector3(0, -2, 0);
		Music();
	}

	static void BuildMap(int map)
	{
		GameObject start = new GameObject("StartPoint");
		// The start point sits 2 units above the ground at x = 0, and the camera 4 units above.
		start.transform.position = new Vector3(0, Height(map, 0) + 2, 0);
		GameObject cam = Camera(0, Height(map, 0) + 4);
		cam.AddComponent<LoadDataUI>().StartPoint = start;
		cam.AddComponent<Follow>();
		Child(cam, "PhotoCamera").AddComponent<TakePhoto>().RT = new RenderTexture(512, 512, 24);
		cam.AddComponent<CameraTest>().cam = cam.GetComponent<Camera>();
		Music();

		// The ground runs far enough for PickupManager's 100 stations, 50 units apart.
		GameObject land = new GameObject("Map" + map);
		land.layer = 30;
		// There are 1062 surface points, from x = -50 every 5 units up to x = -50 + 5 * 1061 =
		// 5255. The last two points drop to y = -100 and return to x = -50, closing the polygon.
		Vector2[] outline = new Vector2[1064];
		for (int i = 0; i < outline.Length - 2; i++)
			outline[i] = new Vector2(-50 + 5 * i, Height(map, -50 + 5 * i));
		outline[outline.Length - 2] = new Vector2(outline[outline.Length - 3].x, -100);
		outline[outline.Length - 1] = new Vector2(-50, -100);
		land.AddComponent<PolygonCollider2D>().points = outline;
		land.AddComponent<MeshFilter>();
		land.AddComponent<Track>();
		GameObject fill = Child(land, "Fill");
		fill.AddComponent<MeshFilter>();
		fill.AddComponent<TrackDown>();

		new GameObject("Pickups").AddComponent<PickupManager>();
		GameObject coin = new GameObject("Coin100");
		// One coin is placed 15 units in, 1.5 above the ground.
		coin.transform.position = new Vector3(15, Height(map, 15) + 1.5f, 0);
		coin.AddComponent<Collider2D>();
		coin.AddComponent<Coin100>();

		// Only map 0 has a bridge. It starts 1 above the ground at x = 60, and its EndPoint offset
		// (20, Height(80) - Height(60)) puts the end 1 above the ground at x = 80 too.
		if (map == 0)
		{
			GameObject bridge = new GameObject("Bridge");
			bridge.transform.position = new Vector3(60, Height(0, 60) + 1, 0);
			BridgeBuilder builder = bridge.AddComponent<BridgeBuilder>();
			builder.EndPoint = Child(bridge, "EndPoint", 20, Height(0, 80) - Height(0, 60));
			builder.Step = 10;
			builder.StepDistance = 0.2f;
		}
	}

	static GameObject Camera(float x, float y)
	{
		GameObject cam = new GameObject("Main Camera");
		// The camera sits at z = -10, and each camera carries a coinSound audio source as a child.
		cam.transform.position = new Vector3(x, y, -10);
		cam.AddComponent<Camera>();
		Child(cam, "coinSound").AddComponent<AudioSource>();
		return cam;
	}

	static void Music()
	{
		// Every scene gets the same music object, the UI scene and each map alike.
		GameObject music = new GameObject("GameMusic");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicSwitch>();
	}

	static void BuildCanvas(GameObject canvas)
	{
		// Objects on the canvas are wired into UIManager's public fields of the same name through
		// Set.
		UIManager ui = canvas.AddComponent<UIManager>();

		GameObject selectMap = Panel(canvas, "SelectMap", true);
		// For i = 1 the loop gives MapButton1 at half alpha, text_18 = "100000" and text_21 =
		// "Locked". Text_18 to 20 hold prices, and text_21 to 23 hold the locked labels.
		for (int i = 1; i <= 3; i++)
		{
			GameObject button = Wire(ui, selectMap, "MapButton" + i);
			button.AddComponent<Image>().color = new Color(1, 1, 1, 0.5f);
			button.AddComponent<MapCoin>().MapCoin1 = MapPrices[i - 1];
			WireText(ui, selectMap, "text_" + (17 + i), MapPrices[i - 1].ToString());
			WireText(ui, selectMap, "text_" + (20 + i), "Locked");
		}
		Texts(ui, selectMap, "Best_0", "Best_1", "Best_2", "Best_3");

		GameObject selectCar = Panel(canvas, "SelectCar", true);
		for (int i = 0; i < 6; i++)
		{
			// CarButton0 gets no UIManager field and is the only toggle that starts on. For i = 1
			// to 5 the price goes to text_24 to text_28, so text_24 = "100000".
			GameObject toggle = i == 0 ? Child(selectCar, "CarButton0") : Wire(ui, selectCar, "CarButton" + i);
			toggle.AddComponent<Toggle>().isOn = i == 0;
			toggle.AddComponent<Image>();
			toggle.AddComponent<MapCoin>().CarCoin1 = CarPrices[i];
			if (i > 0)
				WireText(ui, selectCar, "text_" + (23 + i), CarPrices[i].ToString());
		}
		Texts(ui, selectCar, "BestSeleCar");

		GameObject upgradeCar = Panel(canvas, "UpgradeCar", true);
		for (int i = 1; i <= 4; i++)
			Set(ui, "Button_image" + i, Child(upgradeCar, "Button_image" + i).AddComponent<Image>());
		Texts(ui, upgradeCar, "text_14", "text_1", "text", "text_15", "text_3", "text_2", "text_16", "text_5", "text_4", "text_17", "text_7", "text_6", "BestCarUpdata");

		GameObject levelUp = Panel(canvas, "LevelUp", false);
		Texts(ui, levelUp, "text_8", "text_9");
		Wire(ui, levelUp, "Button_up1");
		Wire(ui, levelUp, "Button_up_2");
		Wire(ui, levelUp, "Button_up_3");

		Texts(ui, Panel(canvas, "BuyMap", false), "text_10", "text_13");
		Texts(ui, Panel(canvas, "BuyCar", false), "text_11", "text_12");

		// The shop's six coin labels and six price labels, Coins0 to Coins5 and Price0 to Price5,
		// are reachable through its two lists.
		GameObject buyCoin = Panel(canvas, "BuyCoin", true);
		InApp shop = buyCoin.AddComponent<InApp>();
		shop.CoinList = Child(buyCoin, "CoinList");
		shop.PriceList = Child(buyCoin, "PriceList");
		for (int i = 0; i < 6; i++)
		{
			Label(shop.CoinList, "Coins" + i);
			Label(shop.PriceList, "Price" + i);
		}

		GameObject settings = Panel(canvas, "SystemSettings", false);
		// These objects are wired as GameObjects and then given a Toggle. Host.SetToggle finds
		// them by the names Music and Sound.
		Wire(ui, settings, "Music").AddComponent<Toggle>();
		Wire(ui, settings, "Sound").AddComponent<Toggle>();
		Wire(ui, settings, "Back");

		GameObject gameUI = Panel(canvas, "GameUI", false);
		GameUI_Data hud = gameUI.AddComponent<GameUI_Data>();
		hud.meters = Label(gameUI, "meters");
		hud.score = Label(gameUI, "score");
		hud.oil = Child(gameUI, "fuel").AddComponent<Image>();
		hud.distance = new int[] { 400, 800, 1500, 2500, 4000 };
		hud.distance_1 = new int[] { 500, 1000, 2000, 4000, 8000 };
		AirTime air = Label(gameUI, "AirTime").gameObject.AddComponent<AirTime>();
		// a holds the label's own object and b its Text.
		air.a = air.gameObject;
		air.b = air.GetComponent<Text>();
		AngelTime flips = Label(gameUI, "Flips").gameObject.AddComponent<AngelTime>();
		flips.b = flips.GetComponent<Text>();
		gameUI.AddComponent<Test>();

		// This panel holds a fixed "Paused" label.
		Label(Panel(canvas, "GameChoose", false), "Paused", "Paused");

		GameObject gameOver = Panel(canvas, "GameOver", false);
		gameOver.AddComponent<AudioSource>();
		GameOverNum results = gameOver.AddComponent<GameOverNum>();
		results.Distance = Label(gameOver, "Distance");
		results.Coins = Label(gameOver, "Coins");
		results.AirTime = Label(gameOver, "AirTime");
		results.Flip = Label(gameOver, "Flip");
		results.DieReason = Child(gameOver, "DieReason").AddComponent<RawImage>();
		results.RawImage = Child(gameOver, "Photo").AddComponent<RawImage>();
	}

	static void BuildCar(GameObject car, int id)
	{
		Rigidbody2D body = car.AddComponent<Rigidbody2D>();
		car.AddComponent<Collider2D>();
		// The wheels sit 1.2 units ahead of and behind the centre, 0.6 below it.
		GameObject front = Wheel(car, "FrontWheel", 1.2f);
		GameObject back = Wheel(car, "BackWheel", -1.2f);
		Drive drive = car.AddComponent<Drive>();
		drive.rigid = body;
		// Both WheelJoint2D components sit on the car body, each connected to one wheel's
		// Rigidbody2D, with the front joint added first.
		drive.frontWheel = Joint(car, front);
		drive.backWheel = Joint(car, back);
		drive.BaseName = "v" + id;
		drive.Upgrade1Name = "Engine";
		drive.Upgrade2Name = "Suspension";
		drive.Upgrade3Name = "Tires";
		drive.Upgrade4Name = "4WD";
		drive.LandMaterial = ground;
		drive.AccelerationSound = Child(car, "EngineSound").AddComponent<AudioSource>();
		drive.SkidSound = Child(car, "SkidSound").AddComponent<AudioSource>();

		CarData data = car.AddComponent<CarData>();
		data.part1 = LevelupPart.Engine;
		data.part2 = LevelupPart.Suspension;
		data.part3 = LevelupPart.Tires;
		data.part4 = LevelupPart._4wd;
		// Costs scale with the car id: car v3's engine levels cost 3000, 6000, 12000 and 24000.
		data.costpart1 = new int[] { 1000 * id, 2000 * id, 4000 * id, 8000 * id };
		data.costpart2 = new int[] { 800 * id, 1600 * id, 3200 * id, 6400 * id };
		data.costpart3 = new int[] { 600 * id, 1200 * id, 2400 * id, 4800 * id };
		data.costpart4 = new int[] { 1500 * id, 3000 * id, 6000 * id, 12000 * id };
		data.costpart_1 = new Sprite[4];
		for (int i = 0; i < 4; i++)
			data.costpart_1[i] = new Sprite { name = "part" + (i + 1) };
		car.AddComponent<AngleV>();

		// diepoint sits 0.9 above the centre, turned 90 degrees, as a trigger.
		GameObject head = Child(car, "diepoint", 0, 0.9f);
		head.transform.localEulerAngles = new Vector3(0, 0, 90);
		Trigger(head);
		head.AddComponent<LockLocalPosition>();
		Child(car, "shadow", 0, -1.4f).AddComponent<Shadow>();
		Child(car, "Spring", 0.6f, -0.3f).AddComponent<Look>().Target = front;
		Child(car, "Flag", -1, 1).AddComponent<FixRotation>();
	}

	static GameObject Wheel(GameObject car, string name, float x)
	{
		GameObject wheel = Child(car, name, x, -0.6f);
		wheel.AddComponent<Rigidbody2D>();
		wheel.AddComponent<CircleCollider2D>();
		return wheel;
	}

	static WheelJoint2D Joint(GameObject car, GameObject wheel)
	{
		WheelJoint2D joint = car.AddComponent<WheelJoint2D>();
		joint.connectedBody = wheel.GetComponent<Rigidbody2D>();
		return joint;
	}

	static void Coin(string name, int value)
	{
		Engine.RegisterPrefab(name, root =>
		{
			Trigger(root);
			root.AddComponent<Coin20>().CoinMoney = value;
		});
	}

	static void Trigger(GameObject go)
	{
		go.AddComponent<Collider2D>().isTrigger = true;
	}

	static GameObject Panel(GameObject canvas, string name, bool showsCoins)
	{
		GameObject panel = Child(canvas, name);
		// Every panel is created inactive; the game decides which ones show. A panel that shows
		// coins also gets a "Coins" label with UICoin.
		panel.SetActive(false);
		if (showsCoins)
			Label(panel, "Coins").gameObject.AddComponent<UICoin>();
		return panel;
	}

	static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		// localPosition is set after parenting, so x and y act as offsets from the parent.
		go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static Text Label(GameObject parent, string name, string text = "")
	{
		Text label = Child(parent, name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>An object on the panel, named after the UIManager field that it is wired to.</summary>
	static GameObject Wire(UIManager ui, GameObject panel, string field)
	{
		// The name is both the object's name and the UIManager field it fills.
		GameObject go = Child(panel, field);
		Set(ui, field, go);
		return go;
	}

	static void WireText(UIManager ui, GameObject panel, string field, string text)
	{
		Set(ui, field, Label(panel, field, text));
	}

	static void Texts(UIManager ui, GameObject panel, params string[] fields)
	{
		foreach (string field in fields)
			WireText(ui, panel, field, "");
	}

	static void Set(UIManager ui, string field, object value)
	{
		// GetField finds only public fields. An unknown name gives null, so SetValue throws
		// NullReferenceException, and a value of the wrong type throws ArgumentException. Either
		// one stops RegisterPrefab for the canvas.
		typeof(UIManager).GetField(field).SetValue(ui, value);
	}
}
