/*
 * Fills the parts panel for a build step: slot i gets the step's i-th assembly part, and slots
 * past the part count are hidden. Parts past the slot count get no slot.
 */
using UnityEngine;

public class UIStructurePartsPanelController : MonoBehaviour
{
	[SerializeField] private	UIStructurePartController[]	slots;

	private static UIStructurePartsPanelController	instance;

	#region Properties

	public static UIStructurePartsPanelController Instance
	{
		get{ return instance; }
	}

	#endregion

	#region Public Methods

	public	void	Init(BuildStepData step)
	{
		var parts = step.AssemblyParts;

		for(var i=0; i<slots.Length; i++)
		{
			if(i < parts.Length)
			{
				slots[i].Init(parts[i]);
			}
			else
			{
				slots[i].gameObject.SetActive(false);
			}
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
