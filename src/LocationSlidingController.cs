/*
 * Slider-driven activity. Activate starts a per-frame coroutine, initialises each sliding target,
 * shows the sliding UI panel and sets the slider to startValue. Each frame, every target updates
 * from the slider value. When playSound is set, a random sound plays if the slider moved more than
 * 0.01 and more than a second has passed since the last sound. EndActivity, which
 * BoulderController calls, closes the panel and raises OnActivityEnded.
 */
using UnityEngine;
using System.Collections;

public class LocationSlidingController : LocationActivityController {
    [SerializeField]
    private float startValue;
    [SerializeField]
    private LocationSlidingData[] slidingTargets;
    public bool shouldLerp;
    private float old;
    public Transform hipBone;

    public bool playSound;
    public SoundEffectID[] soundsToPlay;

    public override event LocationActivityController.EventHandler OnActivityEnded;

    public override void Activate() {
        StartCoroutine("CoUpdateTargets");
        timeSinceLast = 0f;

        foreach(LocationSlidingData lsd in slidingTargets) {
            lsd.Init();
        }
        UIManager.ChangePanel(UISlidingActivityPanelController.Instance);
        UISlidingActivityPanelController.Instance.Slider.sliderValue = startValue;
    }
    public void EndActivity() {
        UIManager.ChangePanel(null);
        OnActivityEnded();
    }
    private float sliderDelta;
    private float previousSliderValue;
    private float timeSinceLast;
    private float soundDelay = 1f;
    public IEnumerator CoUpdateTargets() {
        while(true) {
            timeSinceLast += Time.deltaTime;
            sliderDelta = Mathf.Abs(UISlidingActivityPanelController.Instance.Slider.sliderValue - previousSliderValue);
            for(int i = 0; i < slidingTargets.Length; i++) {
                slidingTargets[i].Update(UISlidingActivityPanelController.Instance.Slider.sliderValue);
            }
            // soundDelay limits sounds to at most one per second while the slider is moving.
            if(playSound && sliderDelta > 0.01f && timeSinceLast > soundDelay) {
                SoundEffectManager.Instance.PlaySoundEffect(soundsToPlay[Random.Range(0, soundsToPlay.Length)]);
                timeSinceLast = 0f;
            }
            // The value is stored after the targets update, so the next frame's delta measures one
            // frame of movement.
            previousSliderValue = UISlidingActivityPanelController.Instance.Slider.sliderValue;
            yield return null;
        }
    }
}
