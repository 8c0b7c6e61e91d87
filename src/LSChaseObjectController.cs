/*
 * Caches the LaneShifterController instance and places this object 35 units along z when it
 * starts.
 */
using UnityEngine;
using System.Collections;

public class LSChaseObjectController : MonoBehaviour {
	private LaneShifterController lsc;
	void Start() {
		lsc = LaneShifterController.Instance;
		transform.position = Vector3.zero + new Vector3(0,0,35);
	}

	public void Emit() {
	}

	private IEnumerator CoEmit() {
		yield return new WaitForSeconds(0.2f);
	}
}
