/*
 * Collects the active StructureData components among its children on Awake.
 */
using UnityEngine;

public class StructureDataManager : MonoBehaviour
{
	private	StructureData[] structures;

	#region Monobehaviour
	
	void Awake()
	{
		structures = GetComponentsInChildren<StructureData>(false);
	}
	
	#endregion
}
