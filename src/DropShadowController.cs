using UnityEngine;

public class DropShadowController : MonoBehaviour 
{
	public float height;
	public Transform target;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		//move me to match target's x, z , set my height to a constant.
		transform.position = new Vector3(target.position.x, height, target.position.z);

		// Only the target's yaw is copied, so the shadow stays flat when the target pitches or
		// rolls.
		Quaternion rot = Quaternion.Euler(0, target.rotation.eulerAngles.y, 0);
		transform.localRotation = rot;
	}
}
