/*
 * Plays one effect at a time on an AudioSource added in Awake. Play loads clip, pitch, volume and
 * looping from a SoundEffectData; a negative index leaves the clip choice to the data. Stop ends
 * the sound at once or fades it over 0.5 s. isActive marks a claimed voice, so stopping an idle
 * one does nothing.
 */
using UnityEngine;
using System.Collections;

public class SoundEffectController : MonoBehaviour
{
	private const	float	fadeOutTime = 0.5f;

	private AudioSource		audioSource;
	private SoundEffectID	id;
	private bool			isActive;

	#region Properties

	public SoundEffectID ID
	{
		get{ return id; }
	}

	public bool IsPlaying
	{
		get{ return audioSource.isPlaying; }
	}

	#endregion

	#region Public Methods

	public	void	Play(SoundEffectData data, int clipIndex)
	{
		// A StopCoroutine given a name stops only coroutines started by name, which is how
		// CoFadeOut is started, so a new Play cancels a running fade.
		StopCoroutine("CoFadeOut");

		audioSource.clip = clipIndex < 0 ? data.GetClip() : data.GetClip(clipIndex);
		audioSource.pitch = data.GetPitch();
		audioSource.volume = data.Volume;
		audioSource.loop = data.IsLoop;

		id = data.ID;
		isActive = true;

		audioSource.Play();
	}

	public	void	Stop()
	{
		if(!isActive)
		{
			return;
		}

		StopCoroutine("CoFadeOut");
		audioSource.Stop();
		isActive = false;
	}

	public	void	Stop(bool fadeOut)
	{
		if(!fadeOut)
		{
			Stop();
			return;
		}

		if(!isActive)
		{
			return;
		}

		StopCoroutine("CoFadeOut");
		StartCoroutine("CoFadeOut");
	}

	public	void	Mute(bool mute)
	{
		audioSource.mute = mute;
	}

	#endregion

	#region MonoBehaviour

	private void	Awake()
	{
		audioSource = gameObject.AddComponent<AudioSource>();
	}

	#endregion

	#region Private Methods

	private	IEnumerator	CoFadeOut()
	{
		var startVolume = audioSource.volume;
		var time = 0f;

		while(time < fadeOutTime)
		{
			time += Time.deltaTime;
			// Lerp clamps its fraction, so a last frame past 0.5 s still ends at volume 0.
			// Halfway, at 0.25 s, the volume is half its start.
			audioSource.volume = Mathf.Lerp(startVolume, 0, time / fadeOutTime);

			yield return null;
		}

		audioSource.Stop();
		isActive = false;
	}

	#endregion
}
