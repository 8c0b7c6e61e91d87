/*
 * Activity that loads the Build scene additively and hides the location while the build runs, then
 * waits for BuildSceneController's event. On that event it shows the location again, unsubscribes,
 * destroys the build scene object and raises OnActivityEnded.
 */
using UnityEngine;
using System.Collections;

public class LocationBuilderController : LocationActivityController {
    public override void Activate() {
        StartCoroutine(CoInit());
    }
    private IEnumerator CoInit() {
        AsyncOperation async = Application.LoadLevelAdditiveAsync("Build");
        while(!async.isDone) { yield return null; }

        LocationController.Instance.gameObject.SetActive(false);

        BuildSceneController.Instance.OnBuildSceneController += OnBuildSceneController;
    }

    private void OnBuildSceneController() {
        LocationController.Instance.gameObject.SetActive(true);

        BuildSceneController.Instance.OnBuildSceneController -= OnBuildSceneController;
        Destroy(BuildSceneController.Instance.gameObject);
        OnActivityEnded();
    }

    public override event LocationActivityController.EventHandler OnActivityEnded;
}
