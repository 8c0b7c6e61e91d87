/*
 * Starts its loop sound muted; SlideDownFX plays the slide-down sound and silences the loop again.
 */
using UnityEngine;

public class SliderFX : MonoBehaviour
{
	[SerializeField] private	AudioSource	slideDown;

	public AudioSource	loop;

	#region Public Methods

	public	void	SlideDownFX()
	{
		slideDown.Play();
		loop.volume = 0;
	}

	#endregion

	#region MonoBehaviour

	private void	Start()
	{
		loop.volume = 0;
		loop.Play();
	}

	#endregion
}
