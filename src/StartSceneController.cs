using UnityEngine;

public class StartSceneController : BaseSceneController
{
    /// <summary>
    /// Marks the scene done, which ends CoRun's wait for this scene.
    /// </summary>
    public void OnClickStart()
    {
        isDone = true;
    }
}
