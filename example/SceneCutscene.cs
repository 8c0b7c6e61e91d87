// The host's part: the Cutscene scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	static void Cutscene()
	{
		var root = Obj("Cutscene");
		AnimationClip[] clips = { Clip("intro"), Clip("slide", 2), Clip("outro") };
		Animated(root, clips);
		// clips[1] is the same slide clip instance handed to Animated, so the interactive list
		// names a clip the root's animation actually holds.
		Add<CutsceneController>(root, "interactiveClips", new[] { clips[1] }, "showTutorialHand", true,
			"sliderSounds", true, "hasTwoMusicTracks", true);

		var fx = Obj("Slider FX", root);
		Add<SliderFX>(fx, "loop", Audio(Obj("Loop", fx), "slider_loop", true), "slideDown", Audio(Obj("Slide Down", fx), "slide_down"));
		foreach(var music in new[] { "Music1", "Music2" })
		{
			var g = Obj(music, root);
			Audio(g, music.ToLower());
			// Each track's MusicDelayController waits 0.2 s after its Play call before starting
			// that object's audio.
			Add<MusicDelayController>(g, "delay", 0.2f);
		}

		var vehicle = Obj("Vehicle", root);
		Add<CutSceneVehicle>(vehicle, "vehicles", new[] { Obj("Cutscene Car", vehicle), Obj("Cutscene Truck", vehicle) });
		var camera = Obj("Cutscene Camera", root, 0, 3, -10);
		Cam(camera, main: true);
		Add<LookAtController>(camera, "lookAtTransform", vehicle.transform);
	}
}
