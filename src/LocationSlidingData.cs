/*
 * Inspector data that poses one target from a normalized value t.
 */
using UnityEngine;

[System.Serializable]
public class LocationSlidingData
{
    [SerializeField]
    private string name;
    [SerializeField]
    private Transform target;

    [SerializeField]
    private Vector3[] positions;

    [SerializeField]
    private Vector3[] rotations;

    [SerializeField]
    private Animation animation;

    [SerializeField]
    private float speed = 1;

    public void Init()
    {
        if(animation != null)
        {
            animation.Play();
            // Freezes the clip by setting its speed to 0, so that Update can scrub its time by
            // hand.
            animation[animation.clip.name].speed = 0;
        }

    }

	public void Update(float t)
    {
        // Each channel is used only when exactly two keyframes are given.
        if(positions.Length == 2)
        {
            target.localPosition = Vector3.Lerp(positions[0], positions[1], t);
        }
     
        if(rotations.Length == 2)
        {
            Quaternion q = Quaternion.FromToRotation(Vector3.forward, target.forward); 
           
           Quaternion q2 = q * Quaternion.Lerp(Quaternion.Euler(rotations[0]), Quaternion.Euler(rotations[1]), t);
            // Turns by at most speed degrees per second through the rigidbody, so the target must
            // have one.
            target.rigidbody.MoveRotation(Quaternion.RotateTowards(target.rotation, q2, speed * Time.deltaTime));
        }

        if(animation != null)
        {
            // Moves the clip time a speed/2 fraction of the way toward length*t. With speed 1,
            // half the gap closes on each call.
            animation[animation.clip.name].time = Mathf.Lerp(animation[animation.clip.name].time, animation[animation.clip.name].length * t, speed/2);
        }
    }


}
