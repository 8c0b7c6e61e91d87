/*
 * Keeps a single camera that tweens along a spline through given points while facing a look-at
 * target, using the Go tween library. Awake keeps the first instance and destroys any later copy.
 * StartCameraAction cancels the transform's running tweens before starting a new one, so moves
 * never stack. Release cancels the tweens and unparents the camera.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	private static		CameraController		instance;

	#region Properties

	public static	CameraController		Instance
	{
		get{ return instance; }
	}

	#endregion	

	#region Public Methods

	public	void	StartCameraAction(CameraActionData cameraActionData)
	{
		// With no points or no look-at target the call does nothing, and any tween already running
		// keeps going.
		if(cameraActionData.TraverseTransforms.Length==0 || cameraActionData.LookAtTarget == null)
		{
			return;
		}

		Go.killAllTweensWithTarget(transform);

		// A single point cannot form a path on its own. The spline therefore runs from the
		// camera's current position to that point.
		if(cameraActionData.TraverseTransforms.Length == 1)
		{
			var goSpline = new GoSpline(new Vector3[]{transform.position, 
				cameraActionData.TraverseTransforms[0].position});
			goSpline.buildPath();

			Go.to(transform, cameraActionData.TraverseTime,
			new GoTweenConfig().positionPath(goSpline, false, GoLookAtType.TargetTransform, 
								cameraActionData.LookAtTarget).setEaseType(GoEaseType.SineInOut));
		}
		else
		{
			// With several points the path uses only the listed positions. The camera's current
			// position is not part of it.
			var path = new Vector3[cameraActionData.TraverseTransforms.Length];
			for(var i=0; i < cameraActionData.TraverseTransforms.Length; i++)
			{
				path[i] = cameraActionData.TraverseTransforms[i].position;
			}
			
			var goSpline = new GoSpline(path);
			goSpline.buildPath();
			Go.to(transform, cameraActionData.TraverseTime,
			new GoTweenConfig().positionPath(goSpline, false, GoLookAtType.TargetTransform, 
								cameraActionData.LookAtTarget).setEaseType(GoEaseType.SineInOut));
		}
	}

	public	void	Release()
	{
		Go.killAllTweensWithTarget(transform);
		transform.parent = null;
	}

	#endregion	
	
	#region Monobehaviour
		
	// Use this for initialization
	void	Awake()
	{		
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		
		instance = this;
	}

	#endregion	
}
