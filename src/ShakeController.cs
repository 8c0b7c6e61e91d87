/*
 * Counts shakes made with the sliding-activity slider. After shakesRequired of them, it plays a
 * cheer, ends the sliding activity and stops checking.
 */
using UnityEngine;

public class ShakeController : MonoBehaviour 
{
    [SerializeField]
    private int shakesRequired = 12;

    [SerializeField]
    private float shakeTimeThreshold = .3f;

    [SerializeField]
    private int particlesPerShake = 5;

    [SerializeField]
    private LocationSlidingController slidingController;

    [SerializeField]
    private ParticleSystem shakeParticles;
    private int numShakes;
    private bool isDone;

    private float shakeTime = float.MinValue;

    void Update()
    {
        if(isDone || UISlidingActivityPanelController.Instance == null)
            return;

        if(UISlidingActivityPanelController.Instance.Slider.sliderValue > .8f)
        {
            // The time is stamped on every frame the slider sits above 0.8, so shakeTime records
            // when it was last high.
            shakeTime = Time.time;
        }

        // A shake counts when the slider drops below 0.2 within 0.3 seconds of last being high.
        // Resetting shakeTime to MinValue makes each swing count only once.
        if(UISlidingActivityPanelController.Instance.Slider.sliderValue < .2f && (Time.time - shakeTime) < shakeTimeThreshold)
        {            
            shakeTime = float.MinValue;
            numShakes++;
            SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.ShakeCriminal);
            shakeParticles.Emit(particlesPerShake);
        }

        if(numShakes >= shakesRequired)
        {
            SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.Yay);
            slidingController.EndActivity();
            isDone = true;
        }
    }

}
