/*
 * Action step that wraps a LocationActivityController: Activate subscribes to the controller and
 * starts it, and when the activity ends the step raises OnActionComplete after timeToNextAction
 * seconds.
 */
using UnityEngine;

public class LocationActivityData : LocationActionData {
	[SerializeField]
	private LocationActivityController activityController;
	
	public override event EventHandler OnActionComplete;
	
	public override void Activate() {
        activityController.OnActivityEnded += OnActivityEnded;
        activityController.Activate();
	}
    
    private void OnActivityEnded() {
        // Unsubscribing keeps a later run of the same controller from completing this step again.
        activityController.OnActivityEnded -= OnActivityEnded;
        Invoke("CompleteActivity", timeToNextAction);
    }

    private void CompleteActivity() {
        OnActionComplete();
    }
}
