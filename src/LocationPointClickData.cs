/*
 * Activity step that holds point-and-click controllers; its Activate override replaces the base
 * controller hookup.
 */
using UnityEngine;

public class LocationPointClickData : LocationActivityData {
    [SerializeField]
    private LocationPointClickController[] controllers;
    
	public override void Activate() {
		
	}
}
