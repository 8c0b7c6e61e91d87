using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class CutsceneTests
{
	[Fact]
	public void TheSliderSnapsBackThriceThenEndsTheCutsceneWithTheSelectedVehicle()
	{
		Play.Start("Data", "UI", "Cutscene");
		LSVehicleDataManager.Instance.Vehicles[1].Select();
		var cutscene = Object.FindObjectOfType<CutsceneController>();
		string input = "wait 1.5";
		// Releases at 400, 520 and 640 snap the slider back; 820 ends the cutscene.
		foreach(var x in new[] { 400, 520, 640, 820 })
			input += "; touch 0 Thumb; wait 0.1; touch 0 " + x + " 64; wait 0.2; release 0; wait 1.5";
		var output = Play.Steps(input, () => cutscene.IsDone);
		Assert.True(cutscene.IsDone);
		Assert.Equal(4, Regex.Matches(output, @"\[audio\] slide_down").Count); // three snap backs and the end
		Assert.Contains("[audio] music2", output);
		Assert.NotNull(GameObject.Find("Cutscene Truck"));
		Assert.Null(GameObject.Find("Cutscene Car"));
	}
}
