/*
 * Pooled burst: Init emits 200 particles and returns to the pool once the particle system's
 * duration has passed, and ResetPoolable clears them.
 */
using UnityEngine;

public class UnlockVehicleParticleController : Poolable 
{
    public void Init()
    {	
		particleSystem.Emit(200);

        Invoke("Kill", particleSystem.duration);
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
