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
		if(amount <= 0)
		{
			return;
		}

		var numCoins = Mathf.Min(amount, maxCoins);
		for(var i=0; i<numCoins; i++)
		{
			var coinAmount = GetCoinAmount(amount, numCoins, i);
			var coin = PoolManager.Instance.GetPoolable<FlyingCoinController>();
			coin.Init(point, coinTarget.position, i * coinDelay, camera, coinAmount, (i + 1) / (float)numCoins);
		}
	}

	public	void	Collect(int amount, Transform transform, Camera camera)
	{
		if(amount <= 0)
		{
			return;
		}

		var numCoins = Mathf.Min(amount, maxCoins);
		for(var i=0; i<numCoins; i++)
		{
			var coinAmount = GetCoinAmount(amount, numCoins, i);
			var coin = PoolManager.Instance.GetPoolable<FlyingCoinController>();
			coin.Init(transform, coinTarget.position, i * coinDelay, camera, coinAmount, (i + 1) / (float)numCoins);
		}
	}

	#endregion

	#region MonoBehaviour

	private void	Awake()
	{
		instance = this;
	}

	#endregion

	#region Private Methods

	//Split the amount over the coins, the remainder goes on the first ones
	private	int	GetCoinAmount(int amount, int numCoins, int index)
	{
		var coinAmount = amount / numCoins;
		if(index < amount % numCoins)
		{
			coinAmount++;
		}

		return coinAmount;
	}

	#endregion
}
