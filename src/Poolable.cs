/*
 * Base for pooled objects. The owning pool fills the cached fields and the pool link.
 */
using UnityEngine;

public abstract class Poolable : MonoBehaviour 
{
    public delegate void PoolableEventHandler(Poolable poolable);

    public event PoolableEventHandler OnReturnedToPool;

    [HideInInspector]
    public Transform transform;

    [HideInInspector]
    public Rigidbody rigidbody;

	[HideInInspector]
	public bool isInPool;

	[HideInInspector]
	public Vector3 poolPosition;

    private GameObjectPoolController gameObjectPool;
    
	public abstract void ResetPoolable();

	public void SetGameObjectPool(GameObjectPoolController gameObjectPool)
    {
        this.gameObjectPool = gameObjectPool;
    }
    
	public virtual void ReturnToPool()
	{
		// Cancels pending invokes and coroutines before handing the object back, so that none fire
		// while it sits parked.
		CancelInvoke();
		StopAllCoroutines();
		gameObjectPool.PutBackPoolable(this);

        // Raised even when the pool ignored the call because the object was not in use.
        if(OnReturnedToPool != null)
            OnReturnedToPool(this);
    }

}
