/*
 * Singleton sound player. Awake creates a fixed pool of SoundEffectController children and gathers
 * SoundEffectData settings from the children, inactive ones included. PlaySoundEffect takes the
 * next free controller round-robin and plays the data for the ID. Stop calls reach every
 * controller whose current ID matches. OnGameInit and OnSoundEffectsChanged are message handlers:
 * the first stops everything, the second mutes or unmutes every controller.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
    [SerializeField]	private int							numAudioSources;
	
	private static SoundEffectManager	instance;
	
	private SoundEffectData[]			soundEffectDataArray;
	private SoundEffectController[]		soundEffects;
	private int							currentSoundEffectControllerIndex;	

	#region Properties

	public static SoundEffectManager Instance
	{
		get{ return instance; }
	}
	
	#endregion

	#region Public Methods

	//Play sounds
	
	public	void	PlaySoundEffect(SoundEffectID soundEffectID)
	{
		PlaySoundEffect(soundEffectID, -1);
	}
	
	public	void	PlaySoundEffect(SoundEffectID soundEffectID, int clipIndex)
	{
		// A controller is taken before the data lookup, so the round-robin index advances even
		// when the ID has no data.
		var soundEffectController = GetNextSoundEffectController();
		var soundEffectData = GetSoundEffectData(soundEffectID);
		
		if(soundEffectData != null)
		{
			// An ID with no matching data plays nothing.
			soundEffectController.Play(soundEffectData, clipIndex);
		}

	}

	//Stop sounds
	
	public	void	StopSoundEffect(SoundEffectID soundEffectID)
	{
		for(var i=0; i < soundEffects.Length; i++)
		{
			if(soundEffects[i].ID==soundEffectID)
			{
				soundEffects[i].Stop();
			}
		}
	}
	
	public	void	StopSoundEffect(SoundEffectID soundEffectID, bool fadeDown)
	{
		for(var i=0; i < soundEffects.Length; i++)
		{
			if(soundEffects[i].ID==soundEffectID)
			{
				if(fadeDown)
				{
					soundEffects[i].Stop(true);
				}					
				else
				{
					soundEffects[i].Stop();
				}
			}
		}
	}
	
	/// <summary>
	/// With fadeDown false, this hands off to the immediate stop.
	/// </summary>
	public	void	StopAllSoundEffects(bool fadeDown)
	{
		if(!fadeDown)
		{
			StopAllSoundEffects();
			return;
		}

		for(var i=0; i < soundEffects.Length; i++)
		{
			soundEffects[i].Stop(true);
		}
	}

	public	void	StopAllSoundEffects()
	{
		for(var i=0; i < soundEffects.Length; i++)
		{
			soundEffects[i].Stop();
		}
	}
	
	#endregion

	#region MonoBehaviour

	private void	Awake()
	{				
		instance = this;

		// Passing true includes inactive children, so effect data can sit on disabled objects.
		soundEffectDataArray = GetComponentsInChildren<SoundEffectData>(true);

		//Create audio sources
		soundEffects = new SoundEffectController[numAudioSources];
		for(var i=0; i<numAudioSources; i++)
		{
			soundEffects[i] = InstantiateSoundEffectController(i);
		}
	}

	void Start ()
	{
	}

	#endregion

	#region Private Methods

	//Instantiate & initialize the audio sources
	private	SoundEffectController	InstantiateSoundEffectController(int id)
	{		
		// Each audio source gets a new GameObject named with its index and parented to this
		// manager.
		return new GameObject("SoundFX Audio Source " + id)
											{
											transform = { parent = transform }                                                                               
											}.AddComponent<SoundEffectController>();
	}

	private	SoundEffectController	GetNextSoundEffectController()
	{
		//Find an availible sound effect (anti-clipping)
		SoundEffectController soundEffectController = null;
		
		var count = numAudioSources;
		// The loop checks at most numAudioSources slots, starting at the current index, and stops
		// at the first one not playing. If every slot is busy, it returns the last one checked,
		// which gets interrupted. For example, with 4 sources and the index at 2, it checks 2, 3,
		// 0, 1 and returns 1 if all are playing.
		while (count > 0 && (soundEffectController == null || soundEffectController.IsPlaying))
		{
			soundEffectController = soundEffects[currentSoundEffectControllerIndex];
			currentSoundEffectControllerIndex++;
			
			if(currentSoundEffectControllerIndex >= soundEffects.Length)
			{
				currentSoundEffectControllerIndex = 0;
			}

			--count;
		}
		return soundEffectController;
	}
	
	//Get data
	private	SoundEffectData	GetSoundEffectData(SoundEffectID soundEffectID)
	{
		// The first data object with the ID wins, and later duplicates are never used.
		for(var i=0; i < soundEffectDataArray.Length; i++)
		{
			if(soundEffectDataArray[i].ID == soundEffectID)
			{
				return soundEffectDataArray[i];
			}
		}
		return null;
	}
	#endregion

	#region Messages

	private void	OnGameInit()
	{
		StopAllSoundEffects();
	}

	private void OnSoundEffectsChanged(bool newValue)
	{
		for(var i=0; i<soundEffects.Length; i++)
		{
			// newValue true means sound effects are on, so mute is its negation.
			soundEffects[i].Mute(!newValue);
		}
	}

	#endregion
}
