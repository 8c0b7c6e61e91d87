// The host's part: the Build scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	// Step 1 holds Part 1 and Part 2, step 2 Part 3, Part 4 and Part 5; slot i takes the step's i-th part.
	static void Build()
	{
		// Everything below is parented under this root, so the whole scene can be found and
		// removed through one object.
		var root = Obj("Build");
		var mainCamera = Cam(Obj("Main Camera", root, 0, 0, -20), main: true);
		var uiCamera = Cam(Obj("Build UI Camera", root, 0, 0, -100), ui: true);

		var structure = Obj("Structure", root, 0, 0, 5);
		var model = Obj("Model", structure);
		// Each inner array is one build step: its length is that step's part count, and its
		// entries are the parts' places within the step.
		Vector2[][] places = { new[] { new Vector2(-3, 0), new Vector2(3, 0) }, new[] { new Vector2(0, 3), new Vector2(0, -3), new Vector2(4, 4) } };
		int n = 0;
		for(int i = 0; i < places.Length; i++)
		{
			var step = Obj((i + 1) + " Step", model);
			var parts = new StructurePartController[places[i].Length];
			for(int j = 0; j < parts.Length; j++)
			{
				// n keeps counting across steps, so for i = 1 and j = 2 the part is Part 5 at (4,
				// 4), not a second Part 3.
				var part = Obj("Part " + ++n, step, places[i][j].x, places[i][j].y);
				Add<Renderer>(part);
				parts[j] = Add<StructurePartController>(part);
			}
			// Step i's rotation is 30·i degrees about y: 0 for the first step and 30 for the
			// second.
			Add<BuildStepData>(step, "rotation", new Vector3(0, 30 * i, 0), "parts", parts);
		}
		var structureController = Add<StructureController>(structure, "data", Add<StructureData>(structure),
			"modelTransform", model.transform, "ghostMaterial", new Material());

		var panel = Widget("Parts Panel", root, 0, 0);
		var slots = new UIStructurePartController[3];
		// (i - 1) * 200 spreads the three slots to x -200, 0 and 200;
		// UIStructurePartsPanelController.Init hides any slot past the step's AssemblyParts
		// length.
		for(int i = 0; i < slots.Length; i++)
			slots[i] = Add<UIStructurePartController>(Widget("Slot " + (i + 1), panel, (i - 1) * 200, -250, 100, 100));
		Add<UIStructurePartsPanelController>(panel, "slots", slots);

		var hand = Widget("Tutorial Hand", root, -200, -300);
		Animated(hand, Clip("hand_point"));
		var tutorial = Add<UITutorialController>(hand);
		// The hand starts inactive; UITutorialController.ShowTutorial activates it and plays its
		// clip.
		hand.SetActive(false);

		var police = Obj("Police Man", root, 8, -4, 0);
		Animated(police, Clip("cheer"));
		Add<PoliceManCheerController>(police);
		var arrow = Obj("Helper Arrow", root);
		Add<MeshFilter>(arrow);
		Add<Renderer>(arrow);
		Add<BuildHelperArrowController>(arrow);

		Add<BuildSceneController>(root, "structureController", structureController, "mainCamera", mainCamera,
			"uiCamera", uiCamera, "showTutorial", true, "tutController", tutorial);
	}
}
