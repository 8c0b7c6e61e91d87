/*
 * Runs the build scene. Awake publishes the static instance and, when no sound manager exists yet,
 * starts loading the "Data" scene additively. Start runs two coroutines side by side. CoInit waits
 * for the Data and UI scenes, then opens the screen wipe and starts the structure build. The other
 * coroutine shows the tutorial after five seconds. Exit sets the inherited isDone flag and raises
 * OnBuildSceneController.
 */
using UnityEngine;
using System.Collections;

public class BuildSceneController : BaseSceneController
{
	[SerializeField] private	StructureController		structureController;

	public delegate	void	EventHandler();
	public event			EventHandler				OnBuildSceneController;
	
	private	static	BuildSceneController	instance;
	
	public			Camera		mainCamera;
	public			Camera		uiCamera;
	public			bool		showTutorial;
	public			UITutorialController tutController;	
	private			AsyncOperation	dataSceneLoad;

	#region Properties

	public	static	BuildSceneController	Instance
	{
		get{ return instance; }
	}

	#endregion

	#region Public Methods

	public	void	Exit()
	{
		isDone = true;
		if(OnBuildSceneController != null)
			OnBuildSceneController();
	}

	#endregion

	#region Monobehaviour

	private void Start()
	{
		StartCoroutine(CoInit());
		StartCoroutine(WaitAndDisplayTutorial());
	}
	
	// Use this for initialization
	void	Awake()
	{	
		instance = this;
		
		if(SoundEffectManager.Instance == null)
		{
			StartCoroutine(LoadDataScene());
		}
	}

	private	IEnumerator		LoadDataScene()
	{
		dataSceneLoad = Application.LoadLevelAdditiveAsync("Data");
		
		yield return dataSceneLoad;
	}


	private	IEnumerator	CoInit()
	{
		if(DataManager.Instance == null)
		{
			// Reuses the load that Awake started, if any, so the Data scene is not requested
			// twice. Awake runs before Start, so dataSceneLoad is already set at this point
			// whenever Awake started it.
			var async = dataSceneLoad ?? Application.LoadLevelAdditiveAsync("Data");
			
			while (!async.isDone)
			{
				yield return null;
			}
		}
		
			
		if(UIManager.Instance == null)
		{
			var async = Application.LoadLevelAdditiveAsync("UI");
			
			while (!async.isDone)
			{
				yield return null;
			}
		}

		//Init
		UIScreenWipeController.Instance.Open();

		// Runs only once both scenes are present, because the build uses the sound and UI
		// singletons.
		structureController.Init();
	}

	private IEnumerator WaitAndDisplayTutorial()
	{
		// This wait starts at the same time as CoInit, not after it finishes.
		yield return new WaitForSeconds(5f);
		if(showTutorial)
		{
			tutController.ShowTutorial();
		}
	}


	#endregion
}
