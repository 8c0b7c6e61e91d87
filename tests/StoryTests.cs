using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoryTests
{
	[Fact]
	public void TheLoaderShowsItsProgressLoadsMainAndRemovesItself()
	{
		// Memory is low only for the first start, which gives quality level 0. The second start,
		// with 4096, gives 1.
		SystemInfo.systemMemorySize = 512;
		Play.Start();
		SystemInfo.systemMemorySize = 4096;
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		var coins = GameObject.Find("Coin 1").GetComponent<UISprite>();
		Play.Steps("", () => SceneLoaderManager.Instance != null);
		// The progress coins show while the loader is up.
		Assert.True(coins.enabled);
		Play.Steps("wait 0.1");
		Assert.Null(GameObject.Find("Loader"));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

		Play.Start();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void TheStoryRunsItsScenesInOrderAndAddsTheSkippedOneFromTheSecondPlaythrough()
	{
		var seen = new List<string>();
		BaseSceneController last = null;
		System.Func<bool> watch = () =>
		{
			var scene = Object.FindObjectOfType<BaseSceneController>();
			// Each new controller is recorded once, by name.
			if(scene != null && scene != last) seen.Add((last = scene).name);
			return SceneLoaderManager.Instance.IsDone;
		};
		Play.Start("Main");
		Play.Steps("wait 0.5; touch 0 Start Button; wait 0.1; release 0; wait 0.5; hold N", watch);
		Assert.Equal(new[] { "Start", "Location", "Cutscene", "LaneShifter", "PeekABoo" }, seen);

		seen.Clear();
		// Host.Start keeps the prefs file, so this counts as a second playthrough and the skipped
		// PeekABoo is added.
		Host.Start(new[] { "Main" }, Play.PrefsFile);
		Play.Steps("hold N", watch);
		Assert.Equal(new[] { "Start", "Location", "Cutscene", "LaneShifter", "PeekABoo", "PeekABoo" }, seen);
	}
}
