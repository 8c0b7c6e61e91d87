/*
 * Gathers the active BuildStepData children on Awake and sorts them by game object name, which
 * fixes the build order.
 */
using UnityEngine;

public class StructureData : MonoBehaviour
{
	private	BuildStepData[] steps;
	
	#region Properties
	
	public	BuildStepData[]	Steps
	{
		get{ return steps; }
	}
	
	#endregion

	#region Monobehaviour
	
	void Awake()
	{
		steps = GetComponentsInChildren<BuildStepData>(false);
		steps = FFTools.SortComponentsByGameObjectName<BuildStepData>(steps);
	}
	
	#endregion
}
