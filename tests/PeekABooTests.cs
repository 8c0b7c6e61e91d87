using UnityEngine;
using Xunit;

public class PeekABooTests
{
	// A flick: the touch stays one frame (1/60 s) at the far point.
	static string Peek(int part, int x) { return "touch 0 Part " + part + "; wait 0.2; touch 0 " + x + " 634; wait 0.0167; release 0; wait 2;"; }

	[Fact]
	public void PeekingUnderEachPartBringsCoinsAndShowsThePrincess()
	{
		Play.Start("PeekABoo");
		var part = GameObject.Find("Part 1").transform;
		var start = part.position;
		// Each part is flicked to a different x (312, 512, 712), and stepping continues until the
		// scene is done.
		Play.Steps("wait 0.5;" + Peek(1, 312) + Peek(2, 512) + Peek(3, 712), () => PeekABooController.Instance != null && PeekABooController.Instance.IsDone);
		var princess = PeekABooController.Instance.princessModel.transform;
		Assert.True(PeekABooController.Instance.IsDone);
		Assert.Same(GameObject.Find("Part 3").GetComponent<PeekABooPartController>().hidingPos, princess.parent);
		Assert.Equal(Vector3.one, princess.localScale);
		// Part 1 is back where it started after its peek.
		Assert.Equal(start, part.position);
		// Across three peeks this allows 2 to 6 coins each.
		Assert.InRange(GeneralDataManager.Instance.NumCoins, 6, 18);
	}
}
