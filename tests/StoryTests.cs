using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StoryTests
{
	[Fact]
	public void TheLoaderShowsItsProgressLoadsMainAndRemovesItself()
	{
		SystemInfo.systemMemorySize = 512;
		Play.Start();
		SystemInfo.systemMemorySize = 4096;
		Assert.Equal(0, QualitySettings.GetQualityLevel());
		var coins = GameObject.Find("Coin 1").GetComponent<UISprite>();
		Play.Steps("", () => SceneLoaderManager.Instance != null);
		Assert.True(coins.enabled);
		Play.Steps("wait 0.1");
		Assert.Null(GameObject.Find("Loader"));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

		Play.Start();
		Assert.Equal(1, QualitySettings.GetQualityLevel());
	}
}
