/*
 * ShowTutorial activates the object and plays its default animation.
 */
using UnityEngine;

public class UITutorialController : MonoBehaviour
{
	#region Public Methods

	public	void	ShowTutorial()
	{
		gameObject.SetActive(true);
		animation.Play();
	}

	#endregion
}
