// The host's part: the PeekABoo scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	static void PeekABoo()
	{
		var root = Obj("PeekABoo");
		root.transform.position = new Vector3(0, 0, 10);
		var camera = Obj("Main Camera", root, 0, 0, -20);
		Cam(camera, main: true);
		Add<CameraInputController>(camera, "layers", (LayerMask)(1 << 0));

		for(int i = 0; i < 3; i++)
		{
			// (i - 1) * 6 puts the three parts at x -6, 0 and 6, each with an empty hidingPos
			// child.
			var part = Obj("Part " + (i + 1), root, (i - 1) * 6, 0, 0);
			Box(part, 3, 3, 3);
			Add<PeekABooPartController>(part, "hidingPos", Obj("hidingPos", part).transform);
		}

		var princess = Obj("Princess", root);
		// The princess starts at zero scale, so she is invisible until something scales her up.
		princess.transform.localScale = Vector3.zero;
		Add<PeekABooController>(root, "princessModel", princess,
			"princess", Add<PeekABooPrincessController>(princess, "target", princess.transform));
	}
}
