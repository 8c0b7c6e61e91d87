/*
 * A pickup coin. The first trigger contact from an object that has an LSVehicleController plays
 * the pickup sound and a quick spin, tweens the rigidbody 5 units up and spawns a pooled particle.
 * After 0.25 s, Kill reports the coin to the flying-coin collector and hides its renderer. isHit
 * makes every later contact do nothing.
 */
using UnityEngine;

public class CoinController : MonoBehaviour 
{
	[SerializeField]	private	CoinParticleController	coinParticlePrefab;
	[SerializeField]	private	Renderer				coinRenderer;
	
	private bool	isHit;
	
	public LayerMask			vehiclePartLayer;
	
	void OnTriggerEnter(Collider col)
	{
		if(isHit)
		{
			return;
		}
		
		if(col.gameObject.GetComponent<LSVehicleController>())
		{
			SoundEffectManager.Instance.PlaySoundEffect(SoundEffectID.CoinPickup);
			
			animation.Play("coin_quick_spin");
			isHit=true;
			
			Go.to(rigidbody, 0.25f, new GoTweenConfig().vector3Prop("position", rigidbody.position + Vector3.up * 5, false).setEaseType(GoEaseType.BackOut));
			// The delay matches the 0.25 s rise tween.
			Invoke("Kill", 0.25f);
			
			if(PoolManager.Instance != null)
			{
				var particle = PoolManager.Instance.GetPoolable<CoinParticleController>();
				particle.transform.position = transform.position + Vector3.up*5;
				particle.Init();
			}
		}
	}
	
	void Awake()
	{
		// Starting each coin at a random point in its spin keeps coins from turning in step.
		animation["coin_spin"].time = Random.Range(0, animation["coin_spin"].length);
	}
	
	void Kill()
	{
		FlyingCoinManager.Instance.Collect(1, transform.position, LSCameraController.Instance.DrivingCamera);
		
		coinRenderer.enabled = false;
	}
}
