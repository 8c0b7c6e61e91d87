/*
 * Panel for sliding activities that hands out its slider and can show its tutorial hand; its Init
 * does nothing.
 */
using UnityEngine;

public class UISlidingActivityPanelController : UIPanelController
{
	[SerializeField] private	UISlider				slider;
	[SerializeField] private	UITutorialController	tutorial;

	public BoxCollider	coll;

	private static UISlidingActivityPanelController	instance;

	#region Properties

	public static UISlidingActivityPanelController Instance
	{
		get{ return instance; }
	}

	public UISlider Slider
	{
		get{ return slider; }
	}

	#endregion

	#region Public Methods

	public override void	Init()
	{
	}

	public	void	ShowTutorial()
	{
		tutorial.ShowTutorial();
	}

	#endregion

	#region MonoBehaviour

	private void	Awake()
	{
		// instance is set before the object hides itself, so Instance still works while the panel
		// is inactive, until UIManager.ChangePanel shows it.
		instance = this;

		gameObject.SetActive(false);
	}

	#endregion
}
