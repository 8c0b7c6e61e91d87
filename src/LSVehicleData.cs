/*
 * Inspector-set vehicle entry: Init restores the unlocked flag from a SaveDataString entry keyed
 * by id, GetSaveString writes the flag as one value, and Select makes this the manager's selected
 * vehicle.
 */
using UnityEngine;

public class LSVehicleData : MonoBehaviour 
{
    #region SerializeField
    [SerializeField]
    private string id;

    [SerializeField]
    private LSVehicleController lsVehiclePrefab;

    [SerializeField]
    private int price;
    
    [SerializeField]
    private int number;

    [SerializeField]
    private bool isUnlocked;
    #endregion

    #region Properties
    public string ID { get { return id; } }
    public LSVehicleController LSVehiclePrefab { get { return lsVehiclePrefab; } }
    public int Price { get { return price; } }
    public int Number { get { return number; } }
    public bool IsUnlocked { get { return isUnlocked; } }
    #endregion

    #region Public Methods
    public void Init(SaveDataString saveDataString)
    {
        // A vehicle unlocked in the inspector is never locked again by saved data.
        if(!isUnlocked)
            isUnlocked = saveDataString.GetBool(id, 0, false);
    }

    public void Unlock()
    {
        isUnlocked = true;
    }

    public void Select()
    {
        LSVehicleDataManager.Instance.SelectVehicle(this);
    }

    public string[] GetSaveString()
    {
        // An empty value, not "false", stands for locked; GetBool reads it as false.
        return new string[] { isUnlocked ? "true" : string.Empty };
    }
    #endregion
}
