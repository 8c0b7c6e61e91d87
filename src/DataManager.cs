/*
 * Exposes itself statically from Awake, and in Start calls Init on each IDataManager on its object
 * or below, after the scene's Awakes.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
	private static DataManager	instance;

	#region Properties

	public static DataManager Instance
	{
		get{ return instance; }
	}

	#endregion

	#region MonoBehaviour

	private void	Awake()
	{
		instance = this;
	}

	private void	Start()
	{
		var dataManagers = GetComponentsInChildren<IDataManager>();
		for(var i=0; i<dataManagers.Length; i++)
		{
			dataManagers[i].Init();
		}
	}

	#endregion
}
