/*
 * Base for location action steps: subclasses implement Activate and raise OnActionComplete, and
 * CoLoad finishes at once.
 */
using UnityEngine;
using System.Collections;

public abstract class LocationActionData : MonoBehaviour {
    public delegate void EventHandler();

    [SerializeField]
    protected float timeToNextAction;

    public abstract void Activate();
    
    public virtual event EventHandler OnActionComplete;

    public IEnumerator CoLoad() {
        yield break;
    }
}
