/*
 * On Start, gives every rigidbody in parts one impulse explosion from this object's position,
 * scaled by force within radius, with an upward modifier of 2.
 */
using UnityEngine;

public class ExplodingRock : MonoBehaviour 
{
	public Rigidbody[] parts;
    public float force;
    public float radius;
	// Use this for initialization
	void Start () 
	{
        Detonate();
	}

    private void Detonate()
    {
        for (int i = 0; i < parts.Length; ++i)
        {
            parts[i].AddExplosionForce(force, this.transform.position, radius, 2.0f, ForceMode.Impulse);
        }
    }

}
