/*
 * Spins the object each frame by axis degrees per second.
 */
using UnityEngine;

public class RotateMe : MonoBehaviour 
{

    public Vector3 axis;

	void Start () {
	
	}
	
	void Update () {
        transform.Rotate(axis * Time.deltaTime);
	}
}
