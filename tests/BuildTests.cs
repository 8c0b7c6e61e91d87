using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class BuildTests
{
	/// <summary>
	/// One drag: finger 0 goes down on slot n, moves to part n while still down, then lifts.
	/// </summary>
	static string Drag(int slot, int part) { return "touch 0 Slot " + slot + "; wait 0.2; touch 0 Part " + part + "; wait 0.2; release 0; wait 0.2; "; }

	[Fact]
	public void DraggingEachPartOntoItsGhostBuildsTheStructureForCoins()
	{
		// There are two rounds. Slots 1 and 2 take parts 1 and 2, then slots 1 to 3 take parts 3
		// to 5, which is why Yay is heard twice.
		var output = Play.Scenes("wait 2; " + Drag(1, 1) + Drag(2, 2) + "wait 2; " + Drag(1, 3) + Drag(2, 4) + Drag(3, 5), "Build");
		var parts = Object.FindObjectOfType<StructureController>().GetComponentsInChildren<StructurePartController>();
		Assert.Equal(5, parts.Count(p => p.IsAssembled));
		Assert.Equal(5, Regex.Matches(output, @"\[audio\] BuildAssemble\b").Count);
		Assert.Equal(2, Regex.Matches(output, @"\[audio\] Yay\b").Count);
		// Each part brings 2 or 3 coins as it is assembled and 2 more at the end.
		Assert.InRange(GeneralDataManager.Instance.NumCoins, 4 * parts.Length, 5 * parts.Length);
		Assert.NotNull(GameObject.Find("Tutorial Hand"));
		Assert.Contains("[end] Build: done", output);
	}

	[Fact]
	public void StartedOnItsOwnTheBuildLoadsTheDataSceneOnce()
	{
		Play.Start("Build");
		// An empty input only steps until the condition holds, here until the Build scene has
		// brought up the data scene.
		Play.Steps("", () => DataManager.Instance != null);
		var data = DataManager.Instance;
		Play.Steps("wait 1");
		// After another second the instance is unchanged, so the data scene was loaded only once.
		Assert.Same(data, DataManager.Instance);
	}
}
