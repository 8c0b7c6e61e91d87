/*
 * Clickable object that plays one of its animation clips when activated. Once plays the first clip
 * and then sets index to -1, so later calls return early. InOrder cycles through the clips, and
 * Random picks one each time. Audio clips paired by index only log a warning.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider), typeof(Animation))]
public class LocationPointClickController : MonoBehaviour {
	public enum PointClickType { Once, InOrder, Random }
	[SerializeField]
	private PointClickType type;
	[SerializeField]
	private AnimationClip[] animationClips;
	[SerializeField]
	private AudioClip[] audioClips;
	private int index;
	
	private void Awake() {
		if(animationClips.Length == 0) {
			Debug.LogError("No animations assigned to Point and Click controller: " + gameObject.name);
		}
	}
	
	private void OnClick() {
		Activate();
	}
	
	public void Activate() {
		if(index < 0 || animationClips.Length == 0) { return; }
		switch(type) {
			case PointClickType.Once:
				ActivateAnimationAndAudio();
				index = -1;
				break;
			case PointClickType.InOrder:
				ActivateAnimationAndAudio();
				index++;
				// Wraps to the first clip after the last, so 3 clips play 0, 1, 2, 0.
				if(index >= animationClips.Length) {
					index = 0;
				}
				break;
			case PointClickType.Random:
			    index = Random.Range(0, animationClips.Length);
				ActivateAnimationAndAudio();
				break;
            default:
				break;
		}
	}
	
	private void ActivateAnimationAndAudio() {
		animation.clip = animationClips[index];
		animation.Play();
		// Audio is only considered for indices that have a matching clip.
		if(index < audioClips.Length) {
			Debug.LogWarning("Cannot play audioclip: " + audioClips[index].name + "SoundManager not implemented yet.");
		}
	}
}
