/*
 * Location scene controller. It makes sure the shared Data and UI scenes are loaded, then starts
 * the child LocationActionManager.
 */
using UnityEngine;
using System.Collections;

public class LocationController : BaseSceneController 
{

    /// <summary>
    /// This field hides the base class's instance field. Awake sets this one, while the base
    /// OnEnable sets the base one.
    /// </summary>
    private static LocationController instance;
	public static LocationController Instance
	{
		get { return LocationController.instance; }
	}

    private LocationActionManager actionManager;

    public void Exit()
    {
        SoundEffectManager.Instance.StopAllSoundEffects(true);
        isDone = true;
    }

	void Start () 
    {
        StartCoroutine(CoInit());
	}

    void OnDestroy()
    {
        instance = null;
    }
    void Awake()
    {
        instance = this;
        actionManager = GetComponentInChildren<LocationActionManager>();

        if(actionManager == null)
        {
            Debug.LogError("Location: " + gameObject.name + " has no Action Manager.");
        }
    }

    IEnumerator CoInit()
    {
        // Each shared scene is loaded additively only if its manager singleton is missing. Opening
        // the screen wipe follows only a fresh UI load.
        if(DataManager.Instance == null)
            yield return StartCoroutine(CoLoadScene("Data"));

        if(UIManager.Instance == null)    
        {   
           
            yield return StartCoroutine(CoLoadScene("UI"));
            UIScreenWipeController.Instance.Open();
        }
        actionManager.Init();
    }
    IEnumerator CoLoadScene(string sceneName)
    {
        AsyncOperation async = Application.LoadLevelAdditiveAsync(sceneName);        
        // Waits one frame at a time until the additive load reports done.
        while(!async.isDone)
        {
            yield return null;          
        }

    }

}
