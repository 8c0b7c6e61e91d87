// Stand-in for NGUI's UICamera: turns the screen's touches into OnPress, OnDrag and OnClick on the
// collider under the finger, through the cameras that carry a UICamera. Written from the game's calls.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Touch input is processed once per frame, however many UICamera components exist, because
/// processedFrame is shared; each new finger is matched to the first active UI camera whose raycast
/// hits, and later events go only to the object that press hit.
/// </summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		internal GameObject pressed;
		internal Camera camera;
	}

	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -1;
	internal static Camera currentCamera;

	static List<UICamera> cameras = new List<UICamera>();
	static Dictionary<int, MouseOrTouch> touches = new Dictionary<int, MouseOrTouch>();
	static HashSet<int> fingersDown = new HashSet<int>();
	static int processedFrame;

	public static MouseOrTouch GetTouch(int id)
	{
		MouseOrTouch touch;
		if(!touches.TryGetValue(id, out touch)) touches[id] = touch = new MouseOrTouch();
		return touch;
	}

	// Ends the touch's press: no further events reach what it pressed.
	public static void RemoveTouch(int id) { touches.Remove(id); }

	void Awake()
	{
		cameras.RemoveAll(c => c == null);
		if(cameras.Count == 0) { touches.Clear(); fingersDown.Clear(); processedFrame = 0; }
		cameras.Add(this);
	}

	void Update()
	{
		if(processedFrame == Time.frameCount) return;
		processedFrame = Time.frameCount;
		// Only touches are read, so the mouse produces no events here, unlike NGUI.
		var now = Input.touches;
		foreach(var t in now)
		{
			bool known = touches.ContainsKey(t.fingerId);
			var touch = GetTouch(t.fingerId);
			if(!known && !fingersDown.Contains(t.fingerId))
			{
				touch.pos = t.position;
				touch.pressed = Raycast(t.position, out touch.camera);
				Notify(t.fingerId, touch, "OnPress", true);
			}
			else if(touch.pos.x != t.position.x || touch.pos.y != t.position.y)
			{
				var delta = t.position - touch.pos;
				touch.pos = t.position;
				Notify(t.fingerId, touch, "OnDrag", delta);
			}
		}
		foreach(var id in fingersDown.Where(id => !now.Any(t => t.fingerId == id)).ToArray())
		{
			MouseOrTouch touch;
			if(!touches.TryGetValue(id, out touch)) continue;
			Camera camera;
			Notify(id, touch, "OnPress", false);
			if(touch.pressed != null && Raycast(touch.pos, out camera) == touch.pressed) Notify(id, touch, "OnClick", null);
			touches.Remove(id);
		}
		fingersDown = new HashSet<int>(now.Select(t => t.fingerId));
	}

	static GameObject Raycast(Vector2 position, out Camera camera)
	{
		foreach(var ui in cameras.Where(c => c != null && c.enabled && c.gameObject.activeInHierarchy))
		{
			RaycastHit hit;
			camera = ui.camera;
			if(Physics.Raycast(camera.ScreenPointToRay(position), out hit, float.MaxValue, camera.cullingMask)) return hit.collider.gameObject;
		}
		camera = null;
		return null;
	}

	static void Notify(int id, MouseOrTouch touch, string message, object value)
	{
		if(touch.pressed == null) return;
		currentTouch = touch;
		currentTouchID = id;
		currentCamera = touch.camera;
		if(value == null) touch.pressed.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		else touch.pressed.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}
}
