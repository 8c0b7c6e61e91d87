using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LocationTests
{
	static string Drag(int slot, int part) { return "touch 0 Slot " + slot + "; wait 0.2; touch 0 Part " + part + "; wait 0.2; release 0; wait 0.2; "; }

	[Fact]
	public void SmashingShakingAndBuildingEndTheLocation()
	{
		// Flower is tapped twice, which leaves its clip at flower_close.
		var output = Play.Scenes("wait 3.3; touch 0 Windmill; wait 0.1; release 0; wait 0.1; touch 0 Flower; wait 0.1; release 0; wait 0.1; touch 0 Flower; wait 0.1; release 0; " +
			// The wrecking ball swings right, back (slowly past the middle, which is no shake) and right again.
			"wait 0.5; touch 0 Thumb; wait 0.3; touch 0 812 64; wait 1; touch 0 512 64; wait 0.5; touch 0 212 64; wait 0.6; touch 0 812 64; wait 0.8; release 0; " +
			"wait 1.2; touch 0 800 64; " + string.Concat(Enumerable.Repeat("wait 0.08; touch 0 200 64; wait 0.08; touch 0 830 64; ", 12)) + "wait 0.1; release 0; " +
			"wait 2; " + Drag(1, 1) + Drag(2, 2) + "wait 2; " + Drag(1, 3) + Drag(2, 4) + Drag(3, 5), "Location");
		Assert.Equal(3, Regex.Matches(output, @"\[audio\] WreckingBallSmash\b").Count);
		Assert.Contains("[audio] WreckingBallDestroy", output);
		// Each of the 12 repeats of the 200/830 pair gives one shake.
		Assert.Equal(12, Regex.Matches(output, @"\[audio\] ShakeCriminal\b").Count);
		Assert.Equal(5, Regex.Matches(output, @"\[audio\] BuildAssemble\b").Count);
		Assert.Equal("flower_close", GameObject.Find("Flower").animation.clip.name);
		Assert.True(LocationController.Instance.gameObject.activeSelf);
		Assert.Same(LocationController.Instance, BaseSceneController.Instance); // set again as the location comes back
		Assert.Contains("[end] Location: done", output);
		// The build scene is gone once the location has come back.
		Assert.Null(Object.FindObjectOfType<BuildSceneController>());
		// 5 + 5 + 20 from the boulder, 20 to 25 from building.
		Assert.InRange(GeneralDataManager.Instance.NumCoins, 50, 55);
	}
}
