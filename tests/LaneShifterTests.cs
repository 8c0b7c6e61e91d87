using UnityEngine;
using Xunit;

public class LaneShifterTests
{
	[Fact]
	public void TheSelectedTruckChangesLanesCollectsCoinsHitsAnObstacleAndReachesTheGoal()
	{
		Play.Start("LaneShifter");
		Play.Steps("", () => LSVehicleDataManager.Instance != null);
		LSVehicleDataManager.Instance.Vehicles[1].Select();
		Play.Steps("", () => LSVehicleController.Instance != null);
		var car = LSVehicleController.Instance.transform;
		Assert.Equal("Truck(Clone)", car.name);
		Assert.Contains("[audio] LSTurnRight", Play.Steps("key RightArrow", () => car.position.x > 2));
		Assert.Contains("[audio] LSTurnLeft", Play.Steps("wait 1; touch 0 Left Arrow; wait 0.1; release 0", () => car.position.x < 1));

		// Into the first obstacle's lane (path index 50), then along the coins' path to the goal.
		var path = LSTrackPartManager.Instance.path;
		var obstacle = GameObject.Find("Obstacle(Clone)");
		// Holds the lane the test has asked for, starting at 0, with lanes taken as 3 apart and
		// one ChangeLane per step.
		float lane = 0;
		var output = Play.Steps("", () =>
		{
			// Below z 50 the target is the obstacle's x. After that it is the path point 4 ahead,
			// clamped to the last index.
			var x = car.position.z < 50 ? obstacle.transform.position.x : path[Mathf.Min((int)car.position.z + 4, path.Length - 1)].x;
			if(x != lane) LSVehicleController.Instance.ChangeLane(x > lane ? 1 : -1);
			lane += x > lane ? 3 : x < lane ? -3 : 0;
			return LaneShifterController.Instance.IsDone;
		});
		Assert.True(LaneShifterController.Instance.IsDone);
		Assert.Contains("[audio] ObstacleHit", output);
		// The obstacle's rigidbody is no longer kinematic once it has been hit.
		Assert.False(obstacle.GetComponentInChildren<Rigidbody>().isKinematic);
		Assert.True(GeneralDataManager.Instance.NumCoins > 0);
	}

	[Fact]
	public void OneTrackPrefabStillLaysEveryTrack()
	{
		Play.Start("LaneShifter");
		var tracks = Object.FindObjectOfType<LSTrackPartManager>();
		Builder.Set(tracks, "lsTrackPrefabs", new[] { Builder.Add<LSTrackPartController>(Builder.Obj("Track")) });
		// This runs on a task so that a hanging Init fails after 5 s instead of blocking the run.
		Assert.True(System.Threading.Tasks.Task.Run(() => tracks.Init()).Wait(5000));
		// Even with one prefab, all four track parts are laid.
		Assert.Equal(4, tracks.GetComponentsInChildren<LSTrackPartController>().Length);
	}
}
