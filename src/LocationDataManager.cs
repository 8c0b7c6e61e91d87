/*
 * Holds every LocationData under this object, inactive ones included, and looks them up by ID.
 */
using UnityEngine;

public class LocationDataManager : IDataManager 
{
    private const string SAVE_ID = "locations";
	
	private static LocationDataManager instance;
	public static LocationDataManager Instance
	{
		get { return LocationDataManager.instance; }
	}


    private LocationData[] locations;

    public override void Init ()
    {
        // Reads the saved string stored under the "locations" key.
        SaveDataString data = SaveDataString.Load(SAVE_ID);
        if(data != null)
        {
        }
    }

    public LocationData GetLocationData(string locationID)
    {
        // Linear search; with duplicate IDs the first child wins, and an unknown ID returns null.
        // Awake must have run first to fill locations.
        for(int i = 0; i < locations.Length; i++)
        {
            if(locations[i].ID == locationID)
                return locations[i];
        }
        return null;
    }

    void Awake()
    {
        instance = this;
        locations = gameObject.GetComponentsInChildren<LocationData>(true);
    }

    public override void Save ()
    {
    }
}
