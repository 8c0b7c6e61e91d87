/*
 * A slot for one structure part. Init links the slot and the part both ways and shows the slot.
 * Presses start and stop the part's drag, and the slot hides once the part is assembled.
 */
using UnityEngine;

public class UIStructurePartController : MonoBehaviour
{
	private StructurePartController	part;

	#region Public Methods

	public	void	Init(StructurePartController part)
	{
		this.part = part;
		part.SetUIController(this);

		gameObject.SetActive(true);
	}

	#endregion

	#region MonoBehaviour

	private void	Update()
	{
		if(part != null && part.IsAssembled)
		{
			gameObject.SetActive(false);
		}
	}

	#endregion

	#region Messages

	private void	OnPress(bool isPressed)
	{
		if(part == null)
		{
			return;
		}

		if(isPressed)
		{
			part.StartDrag();
		}
		else if(!part.IsAssembled)
		{
			part.StopDrag();
		}
	}

	#endregion
}
