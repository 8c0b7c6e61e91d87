/*
 * Base for data manager components, each of which supplies its own Init and Save steps.
 */
using UnityEngine;

public abstract class IDataManager : MonoBehaviour 
{
    public abstract void Init();
    public abstract void Save();
}
