/*
 * Loads a named scene additively and tracks its BaseSceneController. Calls run in order: Load,
 * then wait for isDoneLoading, then CoRun until the scene is done, then DestroyScene.
 */
using UnityEngine;
using System.Collections;

public class SceneLoaderController : MonoBehaviour 
{

    [SerializeField]
    private bool skipOnFirstPlaythrough;

    [SerializeField]
    private string sceneName;

    private BaseSceneController baseSceneController;

    private bool emptyString;

    public bool isDoneLoading;

    public bool SkipOnFirstPlaythrough { get { return skipOnFirstPlaythrough;} }

    public string SceneName
    {
        get { return sceneName;}
        set { sceneName = value; }
    }


    void Awake()
    {
        
    }
   
    public void Load()
    {
        
        isDoneLoading = false;
        StartCoroutine(CoLoad());
    }

    public IEnumerator CoLoad()
    {
        AsyncOperation async = Application.LoadLevelAdditiveAsync(sceneName);
        
        // isDoneLoading stays false for every frame the load is still running.
        while(!async.isDone)
        {
             isDoneLoading = false;
            yield return null;                
        }

        
		// The controller may not exist yet right after the load completes, so the search repeats
		// each frame. If an earlier scene's controller still exists, it may be the one found.
		baseSceneController = FindObjectOfType(typeof(BaseSceneController)) as BaseSceneController;

		while(baseSceneController == null)
		{
			yield return null;
			baseSceneController = FindObjectOfType(typeof(BaseSceneController)) as BaseSceneController;
		}
		isDoneLoading = true;
    }

	void Start () {
	
	}
	
    IEnumerator CoResetString()
    {
        float count = 0f;
        while(count < .8f)
        {
            emptyString = true;
            count +=Time.deltaTime;
            yield return null;
        }
        emptyString = false;
        Invoke("ResetString", 1f);
    }

    void ResetString()
    {
        StartCoroutine(CoResetString());     
    }

	public IEnumerator CoRun()
    {
        
		// Ends when the scene reports done or while the N key is held.
		while(!baseSceneController.IsDone && !Input.GetKey(KeyCode.N))
            yield return null;

        
    }
	public void DestroyScene()
    {
        // Destroys the whole controller object at once and drops the reference, so CoRun needs a
        // new Load first.
        UnityEngine.Object.DestroyImmediate(baseSceneController.gameObject);
        baseSceneController = null;
    }
}
