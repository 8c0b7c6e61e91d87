/*
 * Keeps one active panel. ChangePanel deactivates the current panel, then activates the new one
 * and calls its Init; for null, it leaves no panel shown.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	private static UIManager	instance;

	private UIPanelController	currentPanel;

	#region Properties

	public static UIManager Instance
	{
		get{ return instance; }
	}

	#endregion

	#region Public Methods

	public static	void	ChangePanel(UIPanelController panel)
	{
		// ChangePanel is static but reads instance, so it needs this component's Awake to have
		// run.
		if(instance.currentPanel != null)
		{
			instance.currentPanel.gameObject.SetActive(false);
		}

		instance.currentPanel = panel;

		if(panel != null)
		{
			panel.gameObject.SetActive(true);
			panel.Init();
		}
	}

	#endregion

	#region MonoBehaviour

	private void	Awake()
	{
		instance = this;
	}

	#endregion
}
