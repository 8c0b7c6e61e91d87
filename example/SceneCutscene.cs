// The host's part: the Cutscene scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	static void Cutscene()
	{
		var root = Obj("Cutscene");
	}
}
