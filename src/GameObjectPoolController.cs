/*
 * Keeps a fixed set of copies of one Poolable prefab, parked as children of this object. Init
 * fills the free list once, either on Awake, on Start or when called, depending on initOption.
 * GetPoolable moves an item from the free list to the in-use list, and PutBackPoolable reverses
 * that. What happens on an empty free list depends on onPoolEmpty. Clear destroys every copy and
 * resets the initialized flag so that Init can build the pool again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameObjectPoolController : MonoBehaviour 
{
    private enum OnPoolEmptyOption
    {
        InstantiateNew,
        Recycle,
        ReturnNull,
        ThrowError
    }

    private enum InitOption
    {
        OnAwake,
        OnCallInit,
        OnStart
    }

    [HideInInspector]
    public Transform transform;

    [SerializeField]
    private Poolable prefab;

    [SerializeField]
    private int numInPool;

    [SerializeField]
    private OnPoolEmptyOption onPoolEmpty;

    [SerializeField]
    private InitOption initOption;

    private bool isInitialized;
    private List<Poolable> pool;
    private List<Poolable> inUse;



    /// <summary>
    /// Caches transforms before any Init, because InstantiatePoolable reads prefab.transform and
    /// this object's transform.
    /// </summary>
    void Awake()
    {
        transform = gameObject.transform;
        prefab.transform = prefab.gameObject.transform;
        prefab.rigidbody = prefab.gameObject.rigidbody;


        if(initOption == InitOption.OnAwake)
        {
            Init();
        }

    }

    void Start()
    {
        if(initOption == InitOption.OnStart)
        {
            Init();
        }
    }

    public bool IsPoolEmpty { get { return pool.Count == 0;} }
    public void Init()
    {
        // Repeated calls do nothing until Clear resets the flag.
        if(isInitialized)
            return;
        pool = new List<Poolable>(numInPool);
        inUse = new List<Poolable>(numInPool);
        isInitialized = true;
        CreatePool();
    }

    public void CleanUp()
    {
        // Goes backwards because each ReturnToPool removes the item from inUse while the loop
        // runs.
        for(int i = inUse.Count - 1; i >=0 ; i--)
        {
            inUse[i].ReturnToPool();
        }
    }

    public void Clear()
    {
        for(int i = 0; i < pool.Count; i++)
        {                
            Destroy(pool[i].gameObject);
        }
        
        for(int i = 0; i < inUse.Count; i++)
        {
            Destroy(inUse[i].gameObject);
        }
        pool.Clear();
        inUse.Clear();

        isInitialized = false;
    }
    private void CreatePool()
    {
        if(prefab == null)
            return;

        for(int i = 0; i < numInPool; i++)
        {
            pool.Add(InstantiatePoolable(i));
        }
    }
    /// <summary>
    /// Each copy parks poolID times 10 units along local x, so copy 3 sits at (30,0,0). A rigidbody
    /// is placed in world space instead.
    /// </summary>
    private Poolable InstantiatePoolable(int poolID)
    {   
        Poolable poolable = (Poolable)Instantiate(prefab);
        poolable.ResetPoolable();
        poolable.isInPool = true;
        // The scale is saved first and restored after reparenting.
        Vector3 localScale = poolable.transform.localScale;
        poolable.poolPosition = Vector3.right * poolID * 10;
        poolable.transform.parent = transform;
        
        if(poolable.rigidbody == null)
        {
            poolable.transform.localPosition = poolable.poolPosition;
        }
        else
        {
            poolable.rigidbody.position = transform.position + poolable.poolPosition;
        }

        poolable.transform.localScale = localScale;

        poolable.SetGameObjectPool(this);

        return poolable;
    }
    public Poolable GetPoolable()
    {
        if(pool.Count < 1)
        {
            switch(onPoolEmpty)
            {
                case OnPoolEmptyOption.ReturnNull:
                return null;

                case OnPoolEmptyOption.ThrowError:
                return null;

                case OnPoolEmptyOption.InstantiateNew:
                // Extra copies all get ID 9999 and so share the park position (99990,0,0). The
                // recursive call then takes the new copy.
                pool.Add(InstantiatePoolable(9999));
                return GetPoolable();

                case OnPoolEmptyOption.Recycle:
                // Recycle reclaims the oldest in-use item, inUse[0]. If nothing is in use, the
                // result is null.
                if(inUse.Count < 1)
                    return null;

                Poolable recycle = inUse[0];
                recycle.ReturnToPool();

                return GetPoolable();

                default:
                return null;
            }
        }

        // Items are handed out from the front of the free list and returned to its back, so they
        // rotate in order.
        Poolable result = pool[0];
        pool.RemoveAt(0);           
        inUse.Add(result);
        result.isInPool = false;
        return result;
    }

    public void PutBackPoolable(Poolable poolable)
    {
        // Objects that are not currently in use are ignored, so a double return does nothing here.
        if(inUse.Contains(poolable) == false)
            return;

        poolable.isInPool = true;
        poolable.ResetPoolable();
        poolable.transform.parent = transform;

        if(rigidbody == null)
        {
            poolable.transform.localPosition = poolable.poolPosition;
            poolable.transform.localRotation = Quaternion.identity;
        }
        else
        {
            poolable.rigidbody.position = transform.parent.position+ poolable.poolPosition;
            poolable.rigidbody.rotation = Quaternion.identity;
        }
        inUse.Remove(poolable);
        pool.Add(poolable);
    }

    public bool IsInPool(Poolable poolable)
    {
        return pool.Contains(poolable);
    }

    public Poolable[] GetAllPoolables()
    {
        List<Poolable> result = new List<Poolable>();
        foreach(Poolable poolable in pool)
        {
            result.Add(poolable);
        }
        foreach(Poolable poolable in inUse)
        {
            result.Add(poolable);
        }

        return result.ToArray();
    }

    public bool IsPoolable<T>()
    {
        // Needs an exact runtime type match, so asking for a base class of the prefab's type
        // returns false.
        return typeof(T) == prefab.GetType();
    }
}
