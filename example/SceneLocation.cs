// The host's part: the Location scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	static void Location()
	{
		var root = Obj("Location");
	}
}
