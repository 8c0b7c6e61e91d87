/*
 * Component type that LSTrackPartManager instantiates for each track segment; its callbacks do
 * nothing.
 */
using UnityEngine;

public class LSTrackPartController : MonoBehaviour {
	void Start() {
	
	}
	
	void Update() {
	
	}
}
