/*
 * Gathers every active pool controller under this object on Awake and fetches items by type.
 */
using UnityEngine;

public class PoolManager : MonoBehaviour 
{

    private static PoolManager instance;
    public static PoolManager Instance { get { return instance;} }
   
	
	private GameObjectPoolController[] pools;

    void Awake()
    {
        instance = this;
		pools = gameObject.GetComponentsInChildren<GameObjectPoolController>();

    }

	public T GetPoolable<T>()
	{	
		foreach(GameObjectPoolController pool in pools)
		{	
			// The first pool whose prefab type exactly matches T is used. Its result may be null
			// if that pool is empty. With no match, default(T) is returned.
			if(pool.IsPoolable<T>())
			{
				return (T)(object)pool.GetPoolable();
			}
		}

		return (default(T));
	}
}
