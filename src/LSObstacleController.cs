/*
 * Breakable obstacle made of child rigidbodies. On the first trigger entry it makes them all
 * non-kinematic and throws them apart with an explosion, a forward impulse and random spin. It
 * then shakes the lane-shifter camera, plays a hit sound and destroys itself ten seconds later.
 */
using UnityEngine;

public class LSObstacleController : MonoBehaviour {
    private Rigidbody[] rigidbodies;
    private bool hit;
    private void Awake() {
        rigidbodies = GetComponentsInChildren<Rigidbody>();
    }
    private void OnTriggerEnter(Collider col) {
        // The hit flag keeps the burst, shake and sound to one per obstacle.
        if(hit) { return; }
        hit = true;
        for(int i = 0; i < rigidbodies.Length; i++) {
            rigidbodies[i].isKinematic = false;

            // The explosion origin sits 1.5 units behind the centre, with a random sideways jitter
            // of up to one unit.
            rigidbodies[i].AddExplosionForce(1500, transform.position + Vector3.forward * -3 * 0.5f + Vector3.right * UnityEngine.Random.Range(-1f, 1f), 50, 0.2f);
            rigidbodies[i].AddForce(transform.forward * 15 + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), 0f).normalized, ForceMode.Impulse);
            rigidbodies[i].AddRelativeTorque(new Vector3(UnityEngine.Random.Range(-180, 180), UnityEngine.Random.Range(-180, 180), UnityEngine.Random.Range(-180, 180)) * 2, ForceMode.Impulse);
        }
        LSCameraController.Instance.ShakeCam(0.1f);
        SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.ObstacleHit);
        Invoke("OnFinishedExploding", 10f);
    }
    private void OnFinishedExploding() {
        Destroy(gameObject);
    }
}
