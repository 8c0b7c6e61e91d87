using UnityEngine;
using Xunit;

// Scene behaviours: each does what its code says in the scene that holds it.
public class BehaviourTests
{
	[Fact]
	public void TheHelperArrowIsLaidFromOnePointToTheOther()
	{
		Play.Start("Build");
		var arrow = Object.FindObjectOfType<BuildHelperArrowController>();
		arrow.Init(new Vector3(1, 0, 0), new Vector3(1, 4, 0));
		Assert.Equal(new Vector3(1, 0, 0), arrow.transform.position);
		// The span from (1,0,0) to (1,4,0) is 4 long, so it appears as z scale 4 with x and y at
		// 1, and as a texture tiling of 4.
		Assert.Equal(new Vector3(1, 1, 4), arrow.transform.localScale);
		Assert.Equal(Vector3.up, arrow.transform.forward);
		Assert.Equal(4, arrow.renderer.material.mainTextureScale.y);
		Assert.Equal(4, arrow.GetComponent<MeshFilter>().mesh.vertices.Length);
	}

	[Fact]
	public void TheCutsceneCameraNarrowsItsViewOnAnIpadOnly()
	{
		SystemInfo.deviceModel = "iPad3,4";
		Play.Start("Data", "UI", "Cutscene");
		Play.Steps("wait 0.1");
		// The model is reset only after the first start has run, so the 24 read next comes from
		// the iPad start; the second start sees "PC".
		SystemInfo.deviceModel = "PC";
		Assert.Equal(24, Camera.main.fieldOfView);
		Play.Start("Data", "UI", "Cutscene");
		Play.Steps("wait 0.1");
		Assert.Equal(60, Camera.main.fieldOfView);
	}

	[Fact]
	public void TheExplodingRockPushesItsPartsAwayFromItsCentre()
	{
		Play.Start("Location");
		Play.Steps("wait 0.1");
		var rock = Object.FindObjectOfType<ExplodingRock>();
		// A positive dot product means each part moves away from the rock's centre.
		foreach(var part in rock.parts)
			Assert.True(Vector3.Dot(part.velocity, part.position - rock.transform.position) > 0);
	}
}
