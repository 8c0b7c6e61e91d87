/*
 * Pooled particle burst: Init restores the local rotation recorded in Awake, emits 60 particles
 * and returns to the pool two seconds later, and ResetPoolable clears the particles.
 */
using UnityEngine;

public class AssembleEffectController : Poolable 
{
    public void Init()
    {
        this.transform.localRotation = defaultRotation;

        //play particles
        particleSystem.Emit(60);
        Invoke("Kill", 2.0f);
    }

    private Quaternion defaultRotation;
    private void Awake()
    {
        defaultRotation = this.transform.localRotation;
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
