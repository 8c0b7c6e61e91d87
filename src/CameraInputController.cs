/*
 * Turns raw touches into OnPress, OnDrag and OnClick messages, sent to whatever a ray from the
 * camera hits on the chosen layers. The controller holds 20 CameraInputTouch slots, each tied to
 * the finger id equal to its index. Each frame it calls IsDown on the slots whose finger is
 * touching and IsUp on all others. IsDown begins a press on the first frame and sends drags on
 * later frames. IsUp ends the press and decides whether it counts as a click.
 */
using UnityEngine;

public struct CameraInputTouch
{
	bool			isPressed;
	Vector3			startPosition;
	Vector3			currentPosition;
	float			startTime;
	Transform		pressedTransform;
	Camera			camera;
	int				layer;

	public Vector3 CurrentPosition
	{
		get{ return currentPosition; }
	}

	public	void	Init(LayerMask layerMask, Camera camera)
	{
		this.camera = camera;
		this.layer = layerMask.value;
	}

	public	void	IsDown(Vector3 position)
	{
		currentPosition = position;
		
		if(isPressed)
		{
			if(pressedTransform != null)
			{
				// Drags go to the object that was hit when the press began, even if the finger has
				// since moved off it.
				pressedTransform.SendMessage("OnDrag", SendMessageOptions.DontRequireReceiver);
			}
			return;
		}
		
		isPressed = true;
		startPosition = position;
		
		// The hit test uses currentPosition, which was set at the top of this method.
		pressedTransform = GetPressedGameObject();
		
		startTime = Time.realtimeSinceStartup;
		
		if(pressedTransform != null)
		{
			pressedTransform.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		}
	}

	public	void	IsUp()
	{
		if(!isPressed)
		{
			return;
		}
		
		isPressed = false;
		
		if(pressedTransform != null)
		{
			// A click needs three things: a release within 0.35 s of the press, less than 50
			// pixels of movement, and the ray still hitting the same transform. A 0.2 s tap that
			// moves 10 px clicks; a 0.5 s hold only sends OnPress(false).
			if(startTime >= Time.realtimeSinceStartup - 0.35f && 
				Vector3.Distance(startPosition, currentPosition) < 50f && GetPressedGameObject() == pressedTransform)
			{
				pressedTransform.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
			
			pressedTransform.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private Transform GetPressedGameObject()
	{		
		RaycastHit hit;
		// layer holds the mask bits, not a layer index, and that is what Raycast takes. Hits
		// farther than 1000 units are ignored.
		if(Physics.Raycast(camera.ScreenPointToRay(currentPosition), out hit, 1000f,layer))
		{
			return hit.transform;
		}
		
		return null;
	}
}

[RequireComponent (typeof (Camera))]
public class CameraInputController : MonoBehaviour
{
	private		static		CameraInputController		instance;

	[SerializeField]	private	LayerMask					layers;
	
	private		Camera						currentCamera;				
	private		int							currentInputTouchIndex;
	/// <summary>
	/// Touches whose fingerId is 20 or higher have no slot and are never seen.
	/// </summary>
	private		CameraInputTouch[]			inputTouches = new CameraInputTouch[20];
	
	#region Properties

	public	static	CameraInputController	Instance
	{
		get{ return instance; }
	}	
	
	public Vector3 CurrentInputTouchPosition
	{
		get{ return inputTouches[currentInputTouchIndex].CurrentPosition; }
	}

	#endregion	

	#region MonoBehaviour

	void Awake()
	{
		instance = this;
		currentCamera = gameObject.camera;
		
		for(var i=0; i < inputTouches.Length; i++)
		{
			// CameraInputTouch is a struct, so it is changed in place through the array element.
			// Working on a copy would lose the state.
			inputTouches[i].Init(layers, currentCamera);
		}
	}

	void Update()
	{
		for(var i=0; i < inputTouches.Length; i++)
		{			
			Touch? seekingTouch = null;
			for(var j=0; j < Input.touches.Length; j++)
			{
				if(Input.touches[j].fingerId == i)
				{
					seekingTouch = Input.touches[j];
					break;
				}
			}
			
			if(seekingTouch!=null)
			{
				// This ends up as the highest finger id touching this frame.
				// CurrentInputTouchPosition reads that slot.
				currentInputTouchIndex = i;
				inputTouches[i].IsDown(seekingTouch.Value.position);
			}
			else
			{
				// IsUp returns at once for a slot that is not pressed, so idle slots do nothing
				// here.
				inputTouches[i].IsUp();
			}
		}
	}
	#endregion
}
