/*
 * Singleton that gathers the LSVehicleData under it in Awake and saves their unlocked flags as one
 * SaveDataString under "ls_vehicles". Init and Save depend on Awake having filled vehicles. The
 * selection lives only in memory.
 */
using UnityEngine;

public class LSVehicleDataManager : IDataManager 
{
    #region Private Fields
    private const string SAVE_ID = "ls_vehicles";

    private static LSVehicleDataManager instance;

    private LSVehicleData[] vehicles;
    public LSVehicleData selectedVehicle;
    #endregion

    #region Properties
    public static LSVehicleDataManager Instance { get { return instance; } }
    public LSVehicleData[] Vehicles { get { return vehicles; } }
    #endregion

    #region Public Methods
    public override void Init()
    {
        SaveDataString saveString = SaveDataString.Load(SAVE_ID);

        // Load never returns null, so each vehicle's Init runs even when nothing is saved, and the
        // vehicle keeps its current flag.
        if(saveString != null)
        {
            foreach(LSVehicleData vehicleData in vehicles)
            {
                vehicleData.Init(saveString);
            }
        }
    }

    public override void Save()
    {
        // A new string is built each time, so Save writes exactly the current vehicles.
        SaveDataString saveString = new SaveDataString(SAVE_ID);

        foreach(LSVehicleData vehicleData in vehicles)
        {
            saveString.Add(vehicleData.ID, vehicleData.GetSaveString());
        }

        saveString.Save();
    }

    public void SelectVehicle(LSVehicleData vehicleData)
    {
        selectedVehicle = vehicleData;
    }
    #endregion

    #region Private Functions
    private void Awake()
    {
        instance = this;
        vehicles = GetComponentsInChildren<LSVehicleData>();
    }
    #endregion
}
