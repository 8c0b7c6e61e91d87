// Stand-ins for NGUI's widgets: slider, label, sprite and button message. Nothing is drawn; each
// keeps the state the game sets and reads. Written from the game's calls.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	// Forwards presses and drags on the slider's thumb to the slider.
	class Thumb : MonoBehaviour
	{
		internal UISlider slider;
		void OnPress(bool isPressed) { slider.OnPress(isPressed); }
		void OnDrag(Vector2 delta) { slider.OnDrag(delta); }
	}

	public Transform thumb;
	float value;

	public float sliderValue { get { return value; } set { this.value = Mathf.Clamp01(value); } }

	void Awake()
	{
		if(thumb != null) thumb.gameObject.AddComponent<Thumb>().slider = this;
	}

	void OnPress(bool isPressed)
	{
		if(isPressed) Set(UICamera.currentTouch.pos);
	}

	void OnDrag(Vector2 delta) { Set(UICamera.currentTouch.pos); }

	// The touch's x across the collider's width on screen.
	void Set(Vector2 screen)
	{
		var box = (BoxCollider)collider;
		var camera = UICamera.currentCamera;
		float left = camera.WorldToScreenPoint(transform.TransformPoint(box.center - Vector3.right * box.size.x * 0.5f)).x;
		float right = camera.WorldToScreenPoint(transform.TransformPoint(box.center + Vector3.right * box.size.x * 0.5f)).x;
		sliderValue = (screen.x - left) / (right - left);
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}

// On click, sends functionName to target with its own game object as the argument.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
