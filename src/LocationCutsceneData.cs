/*
 * Cutscene step that starts all its animations and an optional camera action together. With
 * timeToNextAction above zero it completes after that delay; otherwise it completes when no
 * animation is still playing.
 */
using UnityEngine;

public class LocationCutsceneData : LocationActionData {
	[SerializeField]
	private CameraActionData cameraAction;
	[SerializeField]
	private LocationAnimationData[] animations;
	[SerializeField]
	private AudioClip audioClip;
	private bool isCompleted;
	
	public override event EventHandler OnActionComplete;
	
	public override void Activate() {
		for(int i = 0; i < animations.Length; i++) {
			animations[i].Play();
			animations[i].OnAnimationComplete += OnAnimationComplete;
		}
		if(cameraAction != null) {
			CameraController.Instance.StartCameraAction(cameraAction);
		}
		if(timeToNextAction > 0) {
			Invoke("CompleteAction", timeToNextAction);
		}
	}
	
	private void OnAnimationComplete() {
		for(int i = 0; i < animations.Length; i++) {
			if(animations[i].IsPlaying) {
				return;
			}
		}
		if(timeToNextAction <= 0) {
			CompleteAction();
		}
	}
	
	private void CompleteAction() {
		// isCompleted ensures OnActionComplete is raised once, even if several animation callbacks
		// find none playing.
		if(isCompleted) { return; }
		isCompleted = true;
		OnActionComplete();
	}
}
