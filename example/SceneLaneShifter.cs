// The host's part: the LaneShifter scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	static void LaneShifter()
	{
		var root = Obj("LaneShifter");
	}
}
