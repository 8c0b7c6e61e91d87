/*
 * Pops an object in and out with scale tweens. Awake saves the scale and shrinks the object to
 * zero. Show grows it back over 0.3 s with an overshoot, and Hide shrinks it to zero again.
 */
using UnityEngine;

public class UIPopInTweenController : MonoBehaviour
{
	private const	float	tweenTime = 0.3f;

	private Vector3	defaultScale;
	private bool	isOnScreen;

	#region Properties

	public bool IsOnScreen
	{
		get{ return isOnScreen; }
	}

	#endregion

	#region Public Methods

	public	void	Show()
	{
		isOnScreen = true;

		// Killing the transform's tweens first stops an unfinished Hide from fighting this Show;
		// Hide does the same.
		Go.killAllTweensWithTarget(transform);
		Go.to(transform, tweenTime, new GoTweenConfig().scale(defaultScale).setEaseType(GoEaseType.BackOut));
	}

	public	void	Hide()
	{
		isOnScreen = false;

		Go.killAllTweensWithTarget(transform);
		Go.to(transform, tweenTime, new GoTweenConfig().scale(Vector3.zero).setEaseType(GoEaseType.SineIn));
	}

	#endregion

	#region MonoBehaviour

	private void	Awake()
	{
		defaultScale = transform.localScale;
		transform.localScale = Vector3.zero;
	}

	#endregion
}
