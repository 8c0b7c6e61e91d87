// The host's part: the Location scene: a cutscene, the wrecking ball, the criminal, Build; props, a rock.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	static void Location()
	{
		var root = Obj("Location");
		Add<LocationController>(root);
		var prefabs = Prefabs(root);
		var camera = Obj("Main Camera", root, 0, 10, -50);
		Cam(camera, main: true);
		Add<CameraController>(camera);
		// 1 << 0 is 1, so the mask holds only layer 0.
		Add<CameraInputController>(camera, "layers", (LayerMask)(1 << 0));
		var actions = Obj("Actions", root);
		Add<LocationActionManager>(actions);

		// 1: the truck drives in; the camera moves to (0, 0, -30), looking at the middle.
		var intro = Obj("1 Intro", actions);
		var truck = Obj("Truck", root, 0, -5, -5);
		var arrive = Clip("truck_arrive", 2);
		Animated(truck, arrive);
		// The first point repeats the camera's start (0, 10, -50), so the traverse begins where
		// the camera already is.
		var path = new[] { Obj("Camera Point 1", root, 0, 10, -50).transform, Obj("Camera Point 2", root, 0, 0, -30).transform };
		// The intro is given 4 s before the next action, against a camera traverse of 3 s.
		Add<LocationCutsceneData>(intro, "timeToNextAction", 4f,
			"animations", new[] { Add<LocationAnimationData>(Obj("Truck Animation", intro), "clip", arrive, "target", truck.animation) },
			"cameraAction", Set(new CameraActionData(), "traverseTransforms", path, "traverseTime", 3f, "lookAtTarget", Obj("Camera Target", root).transform));

		// 2: the ball swings in the screen's plane, 10 below its pivot; the boulder is on its circle at 30°.
		var wrecking = Obj("2 Wrecking Ball", actions);
		var pivot = Obj("Pivot", root, 0, 5, 0);
		Add<Rigidbody>(pivot, "isKinematic", true);
		// The ball hangs at local (0, -10, 0) under the kinematic pivot, so turning the pivot
		// about z moves it on a circle of radius 10.
		Box(Obj("Ball", pivot, 0, -10, 0), 2, 2, 2);
		// The pivot turns about z between -60 and 60 degrees. That range includes the 30° at which
		// the ball reaches the boulder.
		var swing = Add<LocationSlidingController>(wrecking, "slidingTargets", new[] { Set(new LocationSlidingData(), "name", "Wrecking Ball",
			"target", pivot.transform, "positions", new Vector3[0], "rotations", new[] { new Vector3(0, 0, -60), new Vector3(0, 0, 60) }, "animation", null, "speed", 150f) });
		Add<LocationActivityData>(wrecking, "activityController", swing, "timeToNextAction", 1f);
		// (5, -3.66) is the ball's place 30° from straight down: x = 10·sin 30° = 5, y = 5 -
		// 10·cos 30° ≈ -3.66.
		var boulder = Obj("Boulder", root, 5, -3.66f, 0);
		Box(boulder, 3, 3, 3);
		var graphics = Obj("Boulder Graphics", boulder);
		Add<Renderer>(graphics);
		var stars = Obj("Stars", prefabs);
		Add<ParticleSystem>(stars);
		// tex holds three textures, as many as the health of 3. The boulder is also given the
		// wrecking ball's sliding controller and a pool of three star effects.
		Add<BoulderController>(boulder, "health", 3, "tex", new[] { new Texture2D(), new Texture2D(), new Texture2D() }, "graphics", graphics,
			"crashParticles", Add<ParticleSystem>(Obj("Crash", boulder)), "slidingController", swing,
			"starPool", Pool("Star Pool", root, Add<AssembleEffectController>(stars), 3));

		// 3: the criminal starts at the slider's right end, where the last swing left it: no shake counted.
		var shake = Obj("3 Criminal", actions);
		var criminal = Obj("Criminal", root, -8, -5, 0);
		// The criminal's start (-8, -5, 0) equals the second of its two positions; the first lifts
		// it 3 higher, to y -2.
		var shaking = Add<LocationSlidingController>(shake, "startValue", 1f, "slidingTargets", new[] { Set(new LocationSlidingData(), "name", "Criminal",
			"target", criminal.transform, "positions", new[] { new Vector3(-8, -2, 0), new Vector3(-8, -5, 0) }, "rotations", new Vector3[0]) });
		Add<LocationActivityData>(shake, "activityController", shaking, "timeToNextAction", 0.5f);
		Add<ShakeController>(shake, "slidingController", shaking, "shakeParticles", Add<ParticleSystem>(criminal));

		var build = Obj("4 Build", actions);
		Add<LocationActivityData>(build, "activityController", Add<LocationBuilderController>(build), "timeToNextAction", 0.5f);

		// Prop places the windmill at x -10 and the flower at x 10, both at y 5. The strings Once
		// and InOrder go to the click controller's type.
		Add<RotateMe>(Prop(root, "Windmill", -10, "Once", Clip("windmill_spin")), "axis", new Vector3(0, 0, 90));
		Prop(root, "Flower", 10, "InOrder", Clip("flower_open"), Clip("flower_close"));

		var rock = Obj("Exploding Rock", root, 0, -12, 5);
		var parts = new Rigidbody[3];
		// i - 1 spreads the three rock parts to local x -1, 0 and 1, at y 0.5.
		for(int i = 0; i < parts.Length; i++) parts[i] = Add<Rigidbody>(Obj("Rock Part " + (i + 1), rock, i - 1, 0.5f, 0));
		Add<ExplodingRock>(rock, "parts", parts, "force", 10f, "radius", 5f);
	}

	/// <summary>
	/// Builds a clickable prop: a 3×3×3 box at (x, 5, 0), with the same clips on its animation and
	/// its click controller, and no audio clips.
	/// </summary>
	static GameObject Prop(GameObject root, string name, float x, string type, params AnimationClip[] clips)
	{
		var prop = Obj(name, root, x, 5, 0);
		Box(prop, 3, 3, 3);
		Animated(prop, clips);
		Add<LocationPointClickController>(prop, "type", type, "animationClips", clips, "audioClips", new AudioClip[0]);
		return prop;
	}
}
