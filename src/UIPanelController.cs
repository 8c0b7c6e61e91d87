/*
 * Base for the panels UIManager switches between; Init is called each time a panel is activated.
 */
using UnityEngine;

public abstract class UIPanelController : MonoBehaviour
{
	public abstract void Init();
}
