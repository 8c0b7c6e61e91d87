/*
 * Activates only the cutscene vehicle whose index equals the selected vehicle's Number. When there
 * is no manager or no selection, it shows the first vehicle.
 */
using UnityEngine;

public class CutSceneVehicle : MonoBehaviour
{
	[SerializeField] private	GameObject[]	vehicles;
	
	void Start()
	{
		if(LSVehicleDataManager.Instance == null || LSVehicleDataManager.Instance.selectedVehicle == null)
		{
			DisableAll();
			vehicles[0].SetActive(true);
			return;
		}
		
		for(var i=0; i < vehicles.Length; i++)
		{
			// A Number outside the array leaves every vehicle inactive.
			if(i == LSVehicleDataManager.Instance.selectedVehicle.Number)
			{
				vehicles[i].SetActive(true);
			}
			else
			{
				vehicles[i].SetActive(false);
			}
		}
	}
	
	void DisableAll()
	{
		foreach(var vehicle in vehicles)
		{
			vehicle.SetActive(false);
		}
	}
}
