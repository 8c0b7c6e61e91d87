/*
 * Runs the location's child actions one after another, ordered by GameObject name. Init subscribes
 * to each action's completion event and starts the first action. Each completion starts the next
 * action after that action's CoLoad, and finishing the last action makes LocationController exit.
 */
using UnityEngine;
using System.Collections;

public class LocationActionManager : MonoBehaviour { 
    private LocationActionData[] actions;
    private int actionIndex;

    public void Init() {
        for(int i = 0; i < actions.Length; i++) {
			actions[i].OnActionComplete += OnActionComplete;
		}
		StartAction();
    }
	
    private void Awake() {
        actions = GetComponentsInChildren<LocationActionData>(false);
		actions = actions.SortComponentsByGameObjectName();
    }
	
	private void StartAction() {
		StartCoroutine(CoStartAction());
	}
	
	private void OnActionComplete() {
		actionIndex++;
		if(actionIndex < actions.Length) {
			StartAction();
		}
		else {
			LocationController.Instance.Exit();
		}
	}
	
	private IEnumerator CoStartAction() {
		yield return StartCoroutine(actions[actionIndex].CoLoad());
		actions[actionIndex].Activate();
	}
}
