// The host's part: the PeekABoo scene.
using UnityEngine;
using static Builder;

public static partial class Scenes
{
	static void PeekABoo()
	{
		var root = Obj("PeekABoo");
	}
}
