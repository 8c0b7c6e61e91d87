// The host's part: the LaneShifter scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	// Three lanes 3 apart; coins (y 1) and obstacles (y 0.5) are boxes narrower than a lane.
	static void LaneShifter()
	{
		var root = Obj("LaneShifter");
		var prefabs = Prefabs(root);
		var chase = Obj("Chase Vehicle", prefabs);
		Add<LSChaseObjectController>(chase);
		Add<LaneShifterController>(root, "numLanes", 3, "laneDist", 3f, "enableChase", true, "vehicleToChasePrefab", chase);

		var end = Obj("Track End", prefabs);
		var goal = Obj("Goal", end, 0, 1, 10);
		goal.tag = "LS Goal";
		// At 12 wide, the goal box is wider than the 6 that separates the outer lanes' centres.
		Box(goal, 12, 4, 1, true);
		Add<LSTrackPartManager>(Obj("Tracks", root), "numTracks", 4, "endLsTrackPrefab", Add<LSTrackPartController>(end),
			"lsTrackPrefabs", new[] { Add<LSTrackPartController>(Obj("Track A", prefabs)), Add<LSTrackPartController>(Obj("Track B", prefabs)) });

		var coin = Obj("Coin", prefabs);
		Animated(coin, Clip("coin_spin"), Clip("coin_quick_spin", 0.25f));
		Add<Rigidbody>(coin, "isKinematic", true);
		Box(coin, 1, 1, 1, true);
		Add<CoinController>(coin, "coinRenderer", Add<Renderer>(Obj("Coin Model", coin)));
		var obstacle = Obj("Obstacle", prefabs);
		Box(obstacle, 1.5f, 1, 1, true);
		// (i - 1) * 0.5 places the three kinematic parts at x -0.5, 0 and 0.5 inside the
		// obstacle's 1.5-wide box.
		for(int i = 0; i < 3; i++) Add<Rigidbody>(Obj("Part " + (i + 1), obstacle, (i - 1) * 0.5f, 0, 0), "isKinematic", true);
		Add<LSObstacleController>(obstacle);
		Add<LSObjectSpawnerController>(Obj("Spawner", root), "coinPrefab", coin, "obstaclePrefab", new[] { obstacle }, "coinDist", 4f);

		var camera = Obj("Driving Camera", root, 0, 5, -10);
		Add<Rigidbody>(camera, "isKinematic", true);
		// The offset equals the position the camera object is created at, (0, 5, -10).
		Add<LSCameraController>(camera, "offset", new Vector3(0, 5, -10), "drivingCamera", Cam(camera, main: true));

		var panel = Widget("Arrows", root, 0, 0);
		// One local function builds both arrow buttons, so they differ only in name and x. Each
		// sends PressArrowBtn to the panel object, where LSUIPanelController sits.
		System.Func<string, float, GameObject> arrow = (name, x) =>
		{
			var button = Widget(name, panel, x, -280, 160, 160);
			Add<UIPopInTweenController>(button);
			Add<UIButtonMessage>(button, "target", panel, "functionName", "PressArrowBtn");
			return button;
		};
		Add<LSUIPanelController>(panel, "btnLeftArrow", arrow("Left Arrow", -400), "btnRightArrow", arrow("Right Arrow", 400));
	}
}
