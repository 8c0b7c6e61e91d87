using UnityEngine;

/// <summary>
/// Activities raise OnActivityEnded when done, and LocationActivityData waits on it.
/// </summary>
public abstract class LocationActivityController : MonoBehaviour {
    public delegate void EventHandler();

    public virtual event EventHandler OnActivityEnded;
    
    public abstract void Activate();
}
