/*
 * Data manager singleton: Awake records the instance, Init starts a Flurry session on Android with
 * androidKey and both flags false, and Save does nothing.
 */
using UnityEngine;

public class FlurryDataManager : IDataManager 
{
    #region Properties
    public static FlurryDataManager Instance { get { return instance; } }
    #endregion

    #region Private Variables
    /// <summary>
    /// Null until Awake runs; the last instance to wake is the one kept.
    /// </summary>
    private static FlurryDataManager instance;

    private string iosKey = "YOUR_FLURRY_IOS_API_KEY";
    private string androidKey = "YOUR_FLURRY_ANDROID_API_KEY";
    #endregion

    #region Public Methods
    public override void Init()
    {
        FlurryAndroid.onStartSession(androidKey, false, false);
    }

    public override void Save()
    {
    }
    #endregion

    #region Private Methods
    private void Awake()
    {
        instance = this;
    }
    #endregion
}
