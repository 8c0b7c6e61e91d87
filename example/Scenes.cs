// The host's part: a builder for every scene the game loads by name. This file holds the scenes
// every run shares (Loader, Main, Data, UI, Start); each other scene has a file of its own.
using System;
using System.Linq;
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	/// <summary>
	/// Host.Start calls this before loading anything, so every name it loads must be bound here.
	/// The Structure Part layer is added alongside the scenes.
	/// </summary>
	public static void Register()
	{
		Engine.AddLayer(StructurePartLayer, "Structure Part");
		Engine.RegisterScene("Loader", Loader);
		Engine.RegisterScene("Main", MainScene);
		Engine.RegisterScene("Data", Data);
		Engine.RegisterScene("UI", UI);
		Engine.RegisterScene("Start", Start);
		Engine.RegisterScene("Location", Location);
		Engine.RegisterScene("Build", Build);
		Engine.RegisterScene("Cutscene", Cutscene);
		Engine.RegisterScene("LaneShifter", LaneShifter);
		Engine.RegisterScene("PeekABoo", PeekABoo);
	}

	static void Loader()
	{
		var root = Obj("Loader");
		var camera = Cam(Obj("Loader Camera", root), ui: true);
		// Each logo is a UISprite on its own widget at x 0. The logos sit at y 200, 100 and 0, and
		// all five coin sprites sit at y -200.
		Func<string, float, UISprite> sprite = (name, y) => Add<UISprite>(Widget(name, root, 0, y));
		Add<UILoadPanelController>(root, "myCam", camera,
			"legoLogo", sprite("Lego Logo", 200), "juniorsLogo", sprite("Juniors Logo", 100), "easyToBuildLogo", sprite("Easy To Build Logo", 0),
			"coinSprites", Enumerable.Range(1, 5).Select(i => sprite("Coin " + i, -200)).ToArray());
		Add<QualityManager>(root);
	}

	static void MainScene()
	{
		var root = Obj("Main");
		Add<SceneLoaderManager>(root);
		// SceneLoaderManager runs these in ordinal name order, which the number prefixes set: 1
		// Start through 5 PeekABoo, then 6. A tenth entry named 10 would sort between 1 and 2.
		string[] story = { "Start", "Location", "Cutscene", "LaneShifter", "PeekABoo" };
		for(int i = 0; i < story.Length; i++)
			Add<SceneLoaderController>(Obj((i + 1) + " " + story[i], root), "sceneName", story[i]);
		// This entry is skipped while PlayerPrefs lacks the first-run key. A first playthrough
		// therefore shows PeekABoo once, and later playthroughs show it twice.
		Add<SceneLoaderController>(Obj("6 PeekABoo Again", root), "sceneName", "PeekABoo", "skipOnFirstPlaythrough", true);
	}

	static void Data()
	{
		var root = Obj("Data");
		// In its Start, DataManager calls Init on every IDataManager under this root.
		Add<DataManager>(root);
		var prefabs = Prefabs(root);
		Add<GeneralDataManager>(Obj("General", root));
		var vehicles = Obj("Vehicles", root);
		Add<LSVehicleDataManager>(vehicles);
		// The car is number 0 and unlocked; the truck is number 1, costs 100 and has no isUnlocked
		// set.
		Add<LSVehicleData>(Obj("1 Car", vehicles), "id", "car", "lsVehiclePrefab", Vehicle("Car", prefabs), "number", 0, "isUnlocked", true);
		Add<LSVehicleData>(Obj("2 Truck", vehicles), "id", "truck", "lsVehiclePrefab", Vehicle("Truck", prefabs), "number", 1, "price", 100);
		var locations = Obj("Locations", root);
		Add<LocationDataManager>(locations);
		Add<LocationData>(Obj("Location", locations), "id", "location", "sceneName", "Location");
		Add<FlurryDataManager>(Obj("Flurry", root));

		var sound = Obj("Sound", root);
		Add<SoundEffectManager>(sound, "numAudioSources", 8);
		// Every SoundEffectID value gets data with one clip named after it. Only CoinPickup varies
		// its pitch, and only LSMotorLoop loops.
		foreach(SoundEffectID id in Enum.GetValues(typeof(SoundEffectID)))
			Add<SoundEffectData>(Obj(id.ToString(), sound), "id", id, "clips", new[] { Sound(id.ToString()) },
				"isPitch", id == SoundEffectID.CoinPickup, "isLoop", id == SoundEffectID.LSMotorLoop);

		var pools = Obj("Pools", root);
		Add<PoolManager>(pools);
		var assemble = Obj("Assemble Effect", prefabs);
		Add<ParticleSystem>(assemble);
		Pool("Assemble Effects", pools, Add<AssembleEffectController>(assemble), 4);
		var particle = Obj("Coin Particle", prefabs);
		Add<ParticleSystem>(particle);
		Pool("Coin Particles", pools, Add<CoinParticleController>(particle), 4);
		var coin = Obj("Flying Coin", prefabs);
		Add<TrailRenderer>(coin);
		Add<Renderer>(Obj("Coin", coin));
		// A pool of ten matches FlyingCoinManager's cap of 10 coins per Collect call.
		Pool("Flying Coins", pools, Add<FlyingCoinController>(coin), 10);
	}

	/// <summary>
	/// Wraps a prefab in a GameObjectPoolController on a new child of parent, with numInPool set to
	/// count.
	/// </summary>
	public static GameObjectPoolController Pool(string name, GameObject parent, Poolable prefab, int count)
	{
		return Add<GameObjectPoolController>(Obj(name, parent), "prefab", prefab, "numInPool", count);
	}

	// A vehicle for the lane shifter: a kinematic body that drives, two wheels and its drop shadow.
	static LSVehicleController Vehicle(string name, GameObject prefabs)
	{
		var car = Obj(name, prefabs);
		Add<Rigidbody>(car, "isKinematic", true);
		Box(car, 1.5f, 2, 3);
		// The shadow follows the car's own transform at height 0.05.
		Add<DropShadowController>(Obj("Shadow", car), "height", 0.05f, "target", car.transform);
		var wheels = new[] { Obj("Front Wheel", car, 0, 0, 1).transform, Obj("Back Wheel", car, 0, 0, -1).transform };
		// Both vehicles get a max speed of 30 and an acceleration of 0.5. The wheels sit 1 ahead
		// of and 1 behind the body's centre along z.
		return Add<LSVehicleController>(car, "maxSpeed", 30f, "acceleration", 0.5f, "wheels", wheels);
	}

	static void UI()
	{
		var root = Obj("UI");
		Add<UIManager>(root);
		Cam(Obj("UI Camera", root, 0, 0, -100), ui: true);
		Add<UIScreenWipeController>(Widget("Wipe", root, 0, 0));

		var counter = Widget("Coin Counter", root, 400, 330);
		Add<UIPopInTweenController>(counter);
		// The label sits 40 to the right of the coin sprite inside the counter.
		Add<UICoinCounterController>(counter, "defaultShowTime", 2,
			"lbl", Add<UILabel>(Widget("Label", counter, 40, 0)), "sprite", Add<UISprite>(Widget("Coin Sprite", counter, 0, 0)));

		var panel = Widget("Sliding Panel", root, 0, 0);
		// The slider is 600 wide, so the thumb at x -300 starts at its left end. The hand at x
		// -300 starts over the thumb, 40 lower.
		var slider = Widget("Slider", panel, 0, -320, 600, 40);
		var hand = Widget("Hand", panel, -300, -360);
		Animated(hand, Clip("hand_point"));
		hand.SetActive(false);
		Add<UISlidingActivityPanelController>(panel, "tutorial", Add<UITutorialController>(hand),
			"slider", Add<UISlider>(slider, "thumb", Widget("Thumb", slider, -300, 0, 40, 40, -1).transform));

		var coinCamera = Obj("Coin Camera", root, 0, 1000, 0);
		// cullingMask 0 draws no layer, so Host.ScreenPoint never picks this camera. The coin
		// target sits at local (9, 6, 14) from it.
		Add<FlyingCoinManager>(coinCamera, "coinCamera", Add<Camera>(coinCamera, "cullingMask", 0), "coinTarget", Obj("Coin Target", coinCamera, 9, 6, 14).transform);
	}

	static void Start()
	{
		var root = Obj("Start");
		Add<StartSceneController>(root);
		Cam(Obj("Start Camera", root, 0, 0, -100), ui: true);
		// OnClickStart is sent to the root, where StartSceneController sits.
		Add<UIButtonMessage>(Widget("Start Button", root, 0, 0, 200, 80), "target", root, "functionName", "OnClickStart");
		Add<OpenWebSite>(Widget("Web Button", root, 400, -300, 120, 60), "url", "http://www.example.com/");
	}
}
