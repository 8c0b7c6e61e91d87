/*
 * A wipe widget reachable through Instance. Open shrinks it to zero scale over 0.5 s, and nothing
 * here grows it back.
 */
using UnityEngine;

public class UIScreenWipeController : MonoBehaviour
{
	private const	float	openTime = 0.5f;

	private static UIScreenWipeController	instance;

	#region Properties

	public static UIScreenWipeController Instance
	{
		get{ return instance; }
	}

	#endregion

	#region Public Methods

	public	void	Open()
	{
		Go.to(transform, openTime, new GoTweenConfig().scale(Vector3.zero).setEaseType(GoEaseType.SineIn));
	}

	#endregion

	#region MonoBehaviour

	private void	Awake()
	{
		instance = this;
	}

	#endregion
}
