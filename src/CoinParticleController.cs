/*
 * Pooled coin burst: Init emits 15 particles and returns to the pool after one second, and
 * ResetPoolable clears them.
 */
using UnityEngine;

public class CoinParticleController : Poolable 
{
	public void Init()
	{
		particleSystem.Emit(15);

        Invoke("Kill", 1);
    }

    private void Kill()
    {
        this.ReturnToPool();
    }

    public override void ResetPoolable()
    {
        particleSystem.Clear();
    }
}
