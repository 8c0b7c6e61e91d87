/*
 * Unlockable data that also carries an icon name set in the inspector.
 */
using UnityEngine;

public abstract class ISelectorData : IUnlockableData
{
    [SerializeField]
    protected string iconName;

    public string IconName { get { return iconName; } }

}
