/*
 * Exposes the most recently awakened panel through a static property; Init and the button handler
 * do nothing.
 */
using UnityEngine;

public class UIMapPanelController : UIPanelController {	
	
	private static UIMapPanelController instance;
	
	public static UIMapPanelController Instance {
		get {
			return instance;
		}
	}

	public override void Init ()
	{
	}

	public void OnPressButton() {
	}

	void Awake () {
		instance = this;
	}
}
