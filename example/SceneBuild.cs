// The host's part: the Build scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	static void Build()
	{
		var root = Obj("Build");
	}
}
