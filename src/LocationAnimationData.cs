/*
 * Plays one configured clip on a target Animation and raises OnAnimationComplete once the target
 * stops playing.
 */
using UnityEngine;
using System.Collections;

public class LocationAnimationData : MonoBehaviour 
{
    public delegate void EventHandler();

    public event EventHandler OnAnimationComplete;

    [SerializeField]
    private AnimationClip clip;

    [SerializeField]
    private Animation target;
    public bool IsPlaying { get { return target.isPlaying;} }

    public void Play()
    {
        SetClip();
        target.Play();
        // The coroutine is started by name so that Stop can cancel it by name. When stopped this
        // way, the event is not raised.
        StartCoroutine("CoCheckForFinished");
    }

    public void Stop()
    {
        target.Stop();
        StopCoroutine("CoCheckForFinished");
    }

    IEnumerator CoCheckForFinished()
    {
        while (true)
        {
            // Checks once per frame and leaves the loop on the first frame the animation is no
            // longer playing.
            if(!target.isPlaying)
                break;

            yield return null;
        }

        if(OnAnimationComplete != null)
            OnAnimationComplete();
    }

    private void SetClip()
    {
        if(target.clip != clip)
            target.clip = clip;
    }

}
