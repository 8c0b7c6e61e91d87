using UnityEngine;
using Xunit;

public class TouchTests
{
	[Fact]
	public void OnlyAShortTapOnAnObjectInTheCamerasLayersClicksIt()
	{
		Play.Start("Location");
		Play.Steps("wait 3.3");
		GameObject windmill = GameObject.Find("Windmill"), flower = GameObject.Find("Flower");
		var at = Host.ScreenPoint(windmill);
		// Layer 1 is outside the camera's layers, so tapping the windmill's screen point does
		// nothing.
		windmill.layer = 1;
		// Holding the flower for 0.5 s and moving the touch away before release are neither
		// counted as clicks.
		Play.Steps("touch 0 " + (int)at.x + " " + (int)at.y + "; wait 0.1; release 0; wait 0.1; " +
			"touch 0 Flower; wait 0.5; release 0; wait 0.1; touch 0 Flower; wait 0.1; touch 0 512 700; wait 0.1; release 0; wait 0.1");
		Assert.False(windmill.animation.isPlaying);
		Assert.False(flower.animation.isPlaying);

		windmill.layer = 0;
		Play.Steps("touch 0 Windmill; wait 0.1; release 0; wait 0.1");
		Assert.True(windmill.animation.isPlaying);
	}
}
