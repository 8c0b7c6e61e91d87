/*
 * Base for unlockables whose flag comes from the inspector or from a SaveDataString entry keyed by
 * ID; subclasses supply Unlock.
 */
using UnityEngine;

public abstract class IUnlockableData : MonoBehaviour 
{
    #region SerializeField
    [SerializeField]
    protected string id;

    [SerializeField]
    protected bool isUnlocked;
    #endregion

    #region Properties
    public string ID { get { return id; } }
    public bool IsUnlocked { get { return isUnlocked; } }
    #endregion

    #region Public Methods
    public void Init(SaveDataString saveDataString)
    {
        if(isUnlocked)
            return;

        isUnlocked = saveDataString.GetBool(ID, 0, false);
    }

    public string[] GetSaveString()
    {
        // Saved as one value, "true" or empty; GetBool reads the empty value as false.
        return new string[] { isUnlocked ? "true" : string.Empty };
    }

    public abstract void Unlock();
    #endregion
}
