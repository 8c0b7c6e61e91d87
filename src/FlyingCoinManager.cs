/*
 * Turns a coin amount into at most ten flying coins taken from the pool, all aimed at coinTarget.
 * The public overloads differ only in whether a coin starts at a point or follows a transform.
 * Each passes a closure to the private Collect, which splits the amount and staggers the starts.
 */
using UnityEngine;

public class FlyingCoinManager : MonoBehaviour
{
	[SerializeField] private	Camera		coinCamera;
	[SerializeField] private	Transform	coinTarget;

	private const	int		maxCoins = 10;
	private const	float	coinDelay = 0.1f;

	private static FlyingCoinManager	instance;

	#region Properties

	public static FlyingCoinManager Instance
	{
		get{ return instance; }
	}

	public Camera CoinCamera
	{
		get{ return coinCamera; }
	}

	#endregion

	#region Public Methods

	public	void	Collect(int amount, Vector3 point, Camera camera)
	{
		Collect(amount, (coin, coinAmount, delay, pct) => coin.Init(point, coinTarget.position, delay, camera, coinAmount, pct));
	}

	public	void	Collect(int amount, Transform transform, Camera camera)
	{
		Collect(amount, (coin, coinAmount, delay, pct) => coin.Init(transform, coinTarget.position, delay, camera, coinAmount, pct));
	}

	#endregion

	#region MonoBehaviour

	private void	Awake()
	{
		instance = this;
	}

	#endregion

	#region Private Methods

	//Send the coins one after another
	private	void	Collect(int amount, System.Action<FlyingCoinController, int, float, float> initCoin)
	{
		var numCoins = Mathf.Min(amount, maxCoins);
		for(var i=0; i<numCoins; i++)
		{
			// For amount 3, three coins carry 1 each, with delays 0, 0.1 and 0.2 s and fractions
			// 1/3, 2/3 and 1. An amount of 0 or less runs no iteration, so GetCoinAmount never
			// divides by zero.
			initCoin(PoolManager.Instance.GetPoolable<FlyingCoinController>(), GetCoinAmount(amount, numCoins, i), i * coinDelay, (i + 1) / (float)numCoins);
		}
	}

	//Split the amount over the coins, the remainder goes on the first ones
	private	int	GetCoinAmount(int amount, int numCoins, int index)
	{
		// For 23 over 10 coins: 23 / 10 = 2 and 23 % 10 = 3, so coins 0–2 carry 3 and the rest
		// carry 2, for a total of 23.
		var coinAmount = amount / numCoins;
		if(index < amount % numCoins)
		{
			coinAmount++;
		}

		return coinAmount;
	}

	#endregion
}
