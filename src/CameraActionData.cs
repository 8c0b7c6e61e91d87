using UnityEngine;

/// <summary>
/// Inspector-set data for one camera move: the transforms to travel through, the duration of the
/// move, and the transform to keep facing.
/// </summary>
[System.Serializable]
public class CameraActionData
{
	[SerializeField]	private	Transform[]	traverseTransforms;
	[SerializeField]	private	float		traverseTime;
	[SerializeField]	private	Transform	lookAtTarget;
	
	
	#region Properties
	
	public Transform[] TraverseTransforms
	{
		get{ return traverseTransforms; }
	}
	
	public float TraverseTime
	{
		get{ return traverseTime; }
	}
	
	public Transform LookAtTarget
	{
		get{ return lookAtTarget; }
	}
	#endregion
}
