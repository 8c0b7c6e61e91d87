/*
 * Turns this object toward a target, the main camera by default, either snapping each LateUpdate
 * or easing when smoothness exceeds 0.01. On iPad, a camera on the same object gets a 24-degree
 * field of view if autoAdjustFOV is set.
 */
using UnityEngine;

public class LookAtController : MonoBehaviour 
{
	[SerializeField]
	private Transform lookAtTransform = null;

	public float smoothness = 0;
	public bool autoAdjustFOV = true;

	private void Start()
	{
		if(lookAtTransform == null)
			lookAtTransform = Camera.main.transform;

		Camera selfCamera = GetComponent<Camera>();
		if(selfCamera != null && FFTools.isIpad() && autoAdjustFOV)
			selfCamera.fieldOfView = 24;
	}

	private void LateUpdate () 
	{
		if(smoothness > 0.01f)
		{
			Vector3 dir = (lookAtTransform.position - transform.position).normalized;
			Quaternion lookRotation = Quaternion.LookRotation(dir, Vector3.up);
			// At 60 fps and smoothness 6, each frame closes about a tenth of the remaining angle.
			transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, Time.deltaTime*smoothness);
		}
		else
			transform.LookAt(lookAtTransform);
	}
}
