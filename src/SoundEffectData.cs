/*
 * Settings for one sound effect, found by the sound manager through its ID: clips, loop flag,
 * volume and an optional rising pitch. GetClip picks a clip by clamped index or at random.
 * GetPitch raises the pitch on rapid repeats.
 */
using UnityEngine;
using System;

public class SoundEffectData : MonoBehaviour
{
	[SerializeField] private SoundEffectID	id;
	[SerializeField] private bool isPitch;
	[SerializeField] private bool			isLoop;
	[SerializeField] private AudioClip[]	clips;

	private float currentPitch;
	private float lastPitchTime;
	[SerializeField] private float 			volume = 1;
	private int lastClipIndexAsked = -1;
	

	#region Properties

	public SoundEffectID ID
	{
		get{ return id; }
	}
	
	public bool IsLoop
	{
		get{ return isLoop; }
	}

	public float Volume
	{
		get{ return volume; }
	}
	#endregion

	#region Public Methods

	public AudioClip GetClip(int clipIndex)
	{
		if(lastClipIndexAsked != clipIndex)
		{
			// Asking for a different clip index than last time restarts the pitch at 1.
			currentPitch = 1;
		}
		// Out-of-range indexes are pulled into range: -1 becomes 0, and 7 with three clips becomes
		// 2.
		lastClipIndexAsked = clipIndex = Mathf.Clamp(clipIndex, 0, clips.Length-1);
		if(clips.Length==0)
		{
			return null;
		}

		return clips[clipIndex];
	}

	public AudioClip GetClip()
	{
		if(clips.Length==0)
		{
			return null;
		}

		return clips[UnityEngine.Random.Range(0, clips.Length)];
	}

	public float GetPitch()
	{
		if(isPitch == false)
		{
			return 1;
		}

		// Calls less than 0.25 s apart keep climbing: 1, 1.005, 1.010 and so on, capped at 1.5
		// after 100 steps. A longer gap resets the pitch to 1.
		if(Time.realtimeSinceStartup - lastPitchTime > 0.25f)
		{
			currentPitch = 1;
		}

		var result = currentPitch;
		currentPitch += 0.005f;
		if(currentPitch > 1.5f)
		{
			currentPitch = 1.5f;
		}

		lastPitchTime = Time.realtimeSinceStartup;

		return result;
	}
	#endregion
}
