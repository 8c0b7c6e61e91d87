/*
 * Plays the object's animation clips in sequence and pauses on those listed in interactiveClips,
 * so the player can scrub them with the sliding activity panel's slider. In the normal state a
 * clip starts whenever none is playing. In the interactive state the clip's time follows the
 * slider, and SnapBack pushes the slider back the first three times it passes a rising threshold.
 * Reaching the slider's end resumes the sequence.
 */
using UnityEngine;
using System.Collections;

public class CutsceneController : BaseSceneController 
{
	public enum CutsceneState
    {
        None,
        Normal,
        Interactive
    }

    /// <summary>
    /// Set in Start, not Awake, and cleared in OnDestroy.
    /// </summary>
    private static CutsceneController instance;
    public static CutsceneController Instance { get { return instance; } }

    [SerializeField]
	private AnimationClip[] interactiveClips;

    [SerializeField]
	private bool showTutorialHand = false;

    /// <summary>
    /// Index of the next clip to start, one past the clip last started.
    /// </summary>
    private int nextAnimationIndex = 0;
    private AnimationClip[] animationClips;
    private CutsceneState state;

    private string currentAnimationStateName;
	
	SliderFX sliderFX;
	public bool hasTwoMusicTracks = false;
    public bool sliderSounds = false;
    /// <summary>
    /// Thresholds by remaining attempts: at 3 the slider snaps back above 0.3, at 2 above 0.5 and
    /// at 1 above 0.7. At 0 nothing snaps back, and the count is never reset.
    /// </summary>
    private int attempts = 3;
    /// <summary>
    /// False while SnapBack runs, which pauses the threshold checks and the volume ramp.
    /// </summary>
    private bool sliderLive = true;
	
    /// <summary>
    /// Loads the Data scene additively only when SoundEffectManager has no instance yet.
    /// </summary>
    private void Awake()
    {
        if(SoundEffectManager.Instance == null)
            StartCoroutine(LoadDataScene());
    }
	
    private void OnDestroy()
    {
        instance = null;
    }

    private IEnumerator LoadDataScene()
    {
        AsyncOperation load = Application.LoadLevelAdditiveAsync("Data");
        yield return load;
    }

    private void Start()
    {
        instance = this;

        //Cache the animation clips.
        animationClips = new AnimationClip[animation.GetClipCount()];

        int counter = 0;
        foreach(AnimationState animationState in animation)
        {
            animationClips[counter] = animationState.clip;
            counter++;
        }

        state = CutsceneState.Normal;
        FindAndPlaySceneMusic(1);

        if(sliderSounds)
            sliderFX = FindObjectOfType<SliderFX>();
        if(UISlidingActivityPanelController.Instance != null)
            UISlidingActivityPanelController.Instance.Slider.sliderValue = 0;
    }

	/// <summary>
	/// Plays the MusicDelayController on the object named Music1 or Music2; a missing object or any
	/// other number does nothing.
	/// </summary>
	void FindAndPlaySceneMusic(int number)
	{
		switch(number)
		{
		case 1:
			GameObject music1 = GameObject.Find("Music1");
			if(music1 == null) return;
			music1.GetComponent<MusicDelayController>().Play();
			break;
		case 2:
			GameObject music2 = GameObject.Find("Music2");
			if(music2 == null) return;
			music2.GetComponent<MusicDelayController>().Play();
			break;
		default:
			break;
		}
	}

    private void Update()
    {
        switch(state)
        {
            case CutsceneState.Normal:
                UpdateNormalState();
                break;

            case CutsceneState.Interactive:
                UpdateInteractiveState();
                break;
        }
    }

    private void UpdateNormalState()
    {
        if(!animation.isPlaying && nextAnimationIndex < animationClips.Length)
        {
            currentAnimationStateName = animationClips[nextAnimationIndex].name;
			
            animation.Stop();
            animation.Play(currentAnimationStateName);

            nextAnimationIndex++;
        }

        // Becomes true only on a frame where no clip was playing and none was left to start, that
        // is after the last clip; it is never set back to false here.
        if(!animation.isPlaying)
			isDone = !animation.isPlaying;
		
        // Checked just after a clip starts, so the switch to the interactive state happens on that
        // same frame.
        if(IsAnimationInteractive())
        {
            state = CutsceneState.Interactive;
        }


    }

    /// <summary>
    /// Releases the press and disables the slider's colliders, tweens the value to 0.05 and then
    /// 0.1 above where it started, 0.4 s each, then lowers it by 2 per second until it is at most
    /// 0.1. From 0.32 it goes to 0.37, then 0.42, then about 0.1. The clip time keeps following the
    /// slider throughout.
    /// </summary>
    IEnumerator SnapBack()
    {
       UISlidingActivityPanelController.Instance.Slider.gameObject.SendMessage("OnPress", false, SendMessageOptions.RequireReceiver);
       UISlidingActivityPanelController.Instance.coll.enabled = false;
       UICamera.RemoveTouch(UICamera.currentTouchID);
       UISlidingActivityPanelController.Instance.Slider.collider.enabled = false;

       float startValue = UISlidingActivityPanelController.Instance.Slider.sliderValue;
       float wait = 0.8f;
       GoTweenConfig gtc = new GoTweenConfig().floatProp("sliderValue", startValue + 0.05f, false).setEaseType(GoEaseType.ElasticOut);
       GoTweenConfig gtc1= new GoTweenConfig().floatProp("sliderValue", startValue + 0.1f, false).setEaseType(GoEaseType.ElasticOut);
       Go.to(UISlidingActivityPanelController.Instance.Slider, wait / 2.0f, gtc);
       yield return new WaitForSeconds(wait / 2.0f);
       Go.to(UISlidingActivityPanelController.Instance.Slider, wait / 2.0f, gtc1);
       yield return new WaitForSeconds(wait / 2.0f);
       if(sliderSounds)
           sliderFX.SlideDownFX();
       while (UISlidingActivityPanelController.Instance.Slider.sliderValue > 0.1f) {
           UISlidingActivityPanelController.Instance.Slider.sliderValue -= Time.deltaTime * 2.0f;
           yield return null;
       }

       UISlidingActivityPanelController.Instance.coll.enabled = true;
       UISlidingActivityPanelController.Instance.Slider.collider.enabled = true;
       sliderLive = true;
    }

    private void UpdateInteractiveState()
    {
        //Handling for when the UI is requested, and set to true.
        if(UISlidingActivityPanelController.Instance.gameObject.activeSelf && UISlidingActivityPanelController.Instance.coll == null)
        {
            // Looked up by name once the panel is active; SnapBack toggles this collider.
            UISlidingActivityPanelController.Instance.coll = GameObject.Find("Thumb").GetComponent<BoxCollider>();
        }

        AnimationState overrideState = animation[currentAnimationStateName];
        if(sliderLive)
        {
            // The loop volume tracks twice the slider value above 0.1 until the volume reaches 1.
            if(sliderSounds && UISlidingActivityPanelController.Instance.Slider.sliderValue > 0.1f && sliderFX.loop.volume < 1.0f)
                sliderFX.loop.volume = UISlidingActivityPanelController.Instance.Slider.sliderValue * 2.0f;
            switch(attempts )
            {
                case 3:
                    if(UISlidingActivityPanelController.Instance.Slider.sliderValue > 0.3f)
                    {
                        sliderLive = false;
                        StartCoroutine(SnapBack());
                        attempts--;
                    }
                    break;
                case 2:
                    if(UISlidingActivityPanelController.Instance.Slider.sliderValue > 0.5f)
                    {
                        sliderLive = false;
                        StartCoroutine(SnapBack());
                        attempts--;
                    }
                    break;
                case 1: 
                    if(UISlidingActivityPanelController.Instance.Slider.sliderValue > 0.7f)
                    {
                        sliderLive = false;
                        StartCoroutine(SnapBack());
                        attempts--;
                    }
                    break;
                default: 
                    break;
            }
        }
        //This is a one-shot handling of interactive cutscene. 
        if(overrideState.speed == 1.0f)
        {
            // Speed 0 freezes the clip so only the slider moves it; because speed stays 0 until
            // completion, this block runs once per interactive clip.
            overrideState.speed = 0;
            UISlidingActivityPanelController.Instance.Slider.sliderValue = 0f;

            UIManager.ChangePanel(UISlidingActivityPanelController.Instance);

            if(showTutorialHand)
                UISlidingActivityPanelController.Instance.ShowTutorial();
        }

        //Handling for panel's value.
        overrideState.time = overrideState.length * UISlidingActivityPanelController.Instance.Slider.sliderValue;

        //When the panel has reached completion through dragging.
        if(overrideState.length == overrideState.time)
        {
            // Reached only when the slider is exactly 1, since time is length times the slider
            // value: a 4 s clip at 0.75 sits at 3 s.
            if(sliderSounds)
                sliderFX.SlideDownFX();
			
            overrideState.speed = 1.0f;
            state = CutsceneState.Normal;
			
			if(hasTwoMusicTracks)
				FindAndPlaySceneMusic(2);

            UIManager.ChangePanel(null);
        }

    }
	#region Private Methods
    /// <summary>
    /// Compares the name of the clip last started against each interactive clip; returns false
    /// before any clip has started.
    /// </summary>
    private bool IsAnimationInteractive()
    {
        if(nextAnimationIndex < 1)
            return false;

        for(int i = 0; i < interactiveClips.Length; ++i)
        {
            if(animationClips[nextAnimationIndex - 1].name == interactiveClips[i].name)
                return true;
        }

        return false;
    }
	#endregion
}
