/*
 * Play starts a coroutine that waits delay seconds, then plays the object's AudioSource. Each Play
 * call starts its own wait.
 */
using UnityEngine;
using System.Collections;

public class MusicDelayController : MonoBehaviour
{
	[SerializeField] private	float	delay;

	#region Public Methods

	public	void	Play()
	{
		StartCoroutine(CoPlay());
	}

	#endregion

	#region Private Methods

	private	IEnumerator	CoPlay()
	{
		yield return new WaitForSeconds(delay);

		audio.Play();
	}

	#endregion
}
