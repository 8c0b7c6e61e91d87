using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void TappingTheButtonsOpensTheSiteAndEndsTheStartScreen()
	{
		var output = Play.Scenes("wait 0.5; touch 0 Web Button; wait 0.1; release 0; wait 0.2; touch 0 Start Button; wait 0.1; release 0", "Start");
		Assert.Contains("[url] http://www.example.com/", output);
		Assert.Contains("[end] Start: done", output);
	}

	[Fact]
	public void TheRunningSceneIsSkippedThroughTheSceneControllersInstance()
	{
		Play.Start("Data", "Start");
		// Skip goes to whichever controller set Instance, here the Start scene's.
		BaseSceneController.Instance.Skip();
		Assert.True(Object.FindObjectOfType<StartSceneController>().IsDone);
	}
}
