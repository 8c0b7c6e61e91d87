/*
 * Base for scene controllers: the most recently enabled one becomes the static Instance, and
 * IsDone turns true once Skip has stopped all sound effects.
 */
using UnityEngine;

public class BaseSceneController : MonoBehaviour 
{
	
	private static BaseSceneController instance;

	public static BaseSceneController Instance
	{
		get { return BaseSceneController.instance; }
	}

    protected bool isDone;

    public bool IsDone { get { return isDone;} }

    void OnEnable()
    {
        instance = this;
    }

    public void Skip()
    {
        SoundEffectManager.Instance.StopAllSoundEffects(true);
        isDone = true;
    }

}
