/*
 * Turns hard physical hits on a boulder into progress for a sliding activity. Each qualifying
 * collision, at least half a second after the last one, spawns a pooled star effect at the contact
 * point, shakes the camera, advances the damage texture, plays a smash sound and awards 5 coins.
 * When hits reaches health, the boulder hides its graphics, plays crash particles, ends the linked
 * LocationSlidingController activity and awards 20 coins instead.
 */
using UnityEngine;

public class BoulderController : MonoBehaviour {
    [SerializeField]
    private LocationSlidingController slidingController;
    [SerializeField]
    private GameObjectPoolController starPool;
    public GameObject graphics;
    public Texture2D[] tex;
    [SerializeField]
    private ParticleSystem crashParticles;
    private int hits;
    [SerializeField]
    private int health;
    private float lastHitTime;

    void OnCollisionEnter(Collision collision) {
        // After the boulder is destroyed, further collisions are ignored, so EndActivity and the
        // final reward fire only once.
        if(hits >= health) { return; }
        if(lastHitTime + 0.5f < Time.time) {
            // Only impacts with a relative speed above 16 count; slower bumps do nothing.
            if(collision.relativeVelocity.magnitude > 16) {
                Vector3 hitPoint = collision.contacts[0].point;

                AssembleEffectController stars = starPool.GetPoolable() as AssembleEffectController;
                stars.transform.position = hitPoint;
                stars.Init();

                Go.to(CameraController.Instance.transform, 0.8f, new GoTweenConfig().shake(Vector3.one * 0.2f, GoShakeType.Position));

                hits++;

                // tex[0] is the intact look and hit n shows tex[n]; once hits runs past the array,
                // the last texture shown stays.
                if(hits < tex.Length) {
                    graphics.renderer.material.mainTexture = tex[hits];
                }

                lastHitTime = Time.time;
                SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.WreckingBallSmash);

                if(hits >= health) {
                    graphics.renderer.enabled = false;
                    crashParticles.Play();
                    slidingController.EndActivity();

                    SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.WreckingBallDestroy);
                    SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.Yay);

                    FlyingCoinManager.Instance.Collect(20, transform.position, CameraController.Instance.camera);
                    return;
                }
                FlyingCoinManager.Instance.Collect(5, hitPoint, CameraController.Instance.camera);
            }
        }

    }

}
