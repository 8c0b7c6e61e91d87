/*
 * One structure part, used both as a hidden original slot and as its draggable copy. Init records
 * the default local pose, material and layers. While dragged, the copy follows the finger or mouse
 * at its slot's depth and tilts with its sideways offset. When released, it hovers over its UI
 * panel item at uiScale size. Getting within 2 units of its default local position snaps it in
 * place, marks it assembled, raises OnPartAssembled, and plays a sound, an effect, a cheer and
 * coins. The structure controller calls UpdateDrag every frame.
 */
using UnityEngine;

public class StructurePartController : MonoBehaviour
{
	public delegate	void	EventHandler(StructurePartController structurePartController);
	public event			EventHandler	OnPartAssembled;
	
	[SerializeField] private	float	uiScale = 1f;
	[SerializeField] private	Vector3	rotationOffSet =  new Vector3(0, 0, -1f);

	public bool 	debugMode = false;
	
	private	Vector3		defaultLocalScale;
	private Vector3		defaultLocalPosition;
	private Vector3		defaultLocalRotation;
	private Material	defaultMaterial;
	
	private	UIStructurePartController	uiStructurePartController;
	
	private	bool isAssembled;
	
	private	int	layerDefault;
	private	int	layerStructure;
	
	/// <summary>
	/// -100 means the part is not being dragged. Any other negative id makes the part follow the
	/// mouse position.
	/// </summary>
	private	int		fingerID = -100;
	
	private	bool	scaleControl = true;

	#region Properties

	public	bool	IsAssembled
	{
		get{ return isAssembled; }
	}
	
	#endregion

	#region Public Methods

	public	void	Init(bool hide)
	{
		defaultLocalScale = transform.localScale;
		defaultLocalPosition = transform.localPosition;
		defaultLocalRotation = transform.localRotation.eulerAngles;
		// Reading renderer.material gives this renderer its own material instance, and that
		// instance is what gets stored.
		defaultMaterial = GetComponentInChildren<Renderer>().material;
		
		layerDefault = gameObject.layer;
		layerStructure = LayerMask.NameToLayer("Structure Part");
		
		GetComponentInChildren<Renderer>().enabled = !hide;
	}

	public	void	MakeGhost(Material ghostMaterial)
	{
		GetComponentInChildren<Renderer>().enabled = true;
		GetComponentInChildren<Renderer>().material = ghostMaterial;
		
		// Go.from tweens the scale from 0.5 back up to the current scale, giving a pop-in.
		Go.from(transform, 0.5f, new GoTweenConfig().scale(0.5f).setEaseType(GoEaseType.ElasticOut));
	}

	public	void	StartDrag()
	{

		// The part jumps to the touch before fingerID is set, so it appears under the finger on
		// the first frame.
		UpdatePosition(new Vector3(UICamera.currentTouch.pos.x, UICamera.currentTouch.pos.y));
		fingerID = UICamera.currentTouchID;
		SetScaleControl(true);
	}

	public	void	StopDrag()
	{
		fingerID = -100;
		// The part is parked out of view. On the next UpdateDrag, fingerID is -100, so it returns
		// to its UI item.
		transform.localPosition = new Vector3(-1000f, -1000f, 1000f);
	}

	public void	Bounce()
	{
		scaleControl = false; 

		var normalScale = transform.localScale;
		// The part is enlarged 1.4 times at once, then eased back to its normal scale over 1 s,
		// and scaleControl is turned back on when that finishes.
		transform.localScale = transform.localScale * 1.4f;
		
		Go.to(transform, 1f, new  GoTweenConfig().scale(normalScale).setEaseType(GoEaseType.BackOut))
																		.setOnCompleteHandler(delegate(AbstractGoTween s) {
																																SetScaleControl(true);
																															});
	}

	private	void SetScaleControl(bool toggle)
	{
		scaleControl = toggle;
	}

	public	void	UpdateDrag()
	{
		// Nothing happens before a UI item is assigned or after the part is assembled.
		if(isAssembled || uiStructurePartController == null)
		{
			return;
		}
		
		if(fingerID == -100)
		{		
			//Let it go back to its target ui part
			transform.localScale = defaultLocalScale * uiScale;
			
			// The UI item's position goes through the UI camera into screen space. UpdatePosition
			// then projects it through the main camera, so the part shows over its panel item.
			var targetScreenPosition = BuildSceneController.Instance.uiCamera.WorldToScreenPoint(uiStructurePartController.transform.position);
			
			UpdatePosition(targetScreenPosition);
			gameObject.layer = layerDefault;
			
			return;
		}
		
		transform.localScale = defaultLocalScale;
		gameObject.layer = layerStructure;
		
		if(fingerID < 0)
		{
			UpdatePosition(new Vector3(Input.mousePosition.x, Input.mousePosition.y));
		}
		else
		{
			UpdatePosition(new Vector3(UICamera.GetTouch(fingerID).pos.x, UICamera.GetTouch(fingerID).pos.y));
		}
	}

	public	void	SetUIController(UIStructurePartController uiPartController)
	{
		uiStructurePartController = uiPartController;
		
	}

	#endregion


	#region Private Methods

	private	void	UpdatePosition(Vector3 touchPosition)
	{
		

		//Calculate z
		var camera = BuildSceneController.Instance.mainCamera;
		Vector3 startPosition = transform.parent.TransformPoint(defaultLocalPosition);
		// The depth is the slot's distance along the camera's forward axis. ScreenToWorldPoint
		// treats z as that distance, so the dragged part stays in the plane of its slot.
		touchPosition.z = Vector3.Project(startPosition-camera.transform.position, camera.transform.forward).magnitude;
		var newPosition = camera.ScreenToWorldPoint(touchPosition);
		
		// The tilt uses the local x offset from before this move. An offset of 2 gives
		// rotationOffSet times 3, which is -3 degrees about z by default.
		transform.localRotation = Quaternion.Euler(defaultLocalRotation + rotationOffSet * ((transform.localPosition.x-defaultLocalPosition.x) * 1.5f));
		
		transform.position = newPosition;
		// Within 2 local units the part snaps exactly onto its default pose.
		if(Vector3.Distance(transform.localPosition, defaultLocalPosition) < 2f)
		{
			transform.localPosition = defaultLocalPosition;
			transform.localRotation = Quaternion.Euler(defaultLocalRotation);
			gameObject.layer = layerDefault;
			
			isAssembled = true;
			// BuildStepData listens to this event to remove the original slot and check whether
			// the step is done.
			OnPartAssembled(this);
			SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.BuildAssemble);
			
			var assembleEffect = PoolManager.Instance.GetPoolable<AssembleEffectController>();
			assembleEffect.transform.position = newPosition;
			assembleEffect.Init();
			if(PoliceManCheerController.instance != null)
			{
				PoliceManCheerController.instance.Cheer();
			}
			// The integer Range excludes its upper bound, so 2 or 3 coins are collected.
			FlyingCoinManager.Instance.Collect(UnityEngine.Random.Range(2, 4), transform, camera);
		}
	}
	#endregion
}
