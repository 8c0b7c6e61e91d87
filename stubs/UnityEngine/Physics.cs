// Stand-in for the UnityEngine engine (Unity 4): box colliders, rigid bodies, ray casts and the
// overlap events (trigger and collision enter) of a physics step. Boxes are axis-aligned in world space.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public struct LayerMask
	{
		internal static string[] names = NewNames();
		static string[] NewNames()
		{
			var n = new string[32];
			n[0] = "Default"; n[1] = "TransparentFX"; n[2] = "Ignore Raycast"; n[4] = "Water"; n[5] = "UI";
			return n;
		}

		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
		public static int NameToLayer(string layerName) { return System.Array.IndexOf(names, layerName); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		[System.NonSerialized] internal Vector3 lastCenter;
		[System.NonSerialized] internal bool measured;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for(var t = transform; t != null; t = t.parent) if(t.rigidbody) return t.rigidbody;
				return null;
			}
		}

		internal virtual void GetBox(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void GetBox(out Vector3 min, out Vector3 max)
		{
			var c = transform.TransformPoint(center);
			var s = transform.lossyScale;
			var half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
			min = c - half;
			max = c + half;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		[System.NonSerialized] internal Vector3 angularVelocity;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void MovePosition(Vector3 position) { this.position = position; }
		public void MoveRotation(Quaternion rotation) { this.rotation = rotation; }

		/// <summary>
		/// There is no mass here, so every body acts as mass 1, whereas Unity divides both Force
		/// and Impulse by the body's mass.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if(!isKinematic) velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
		}
		public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier, ForceMode mode)
		{
			var away = position - (explosionPosition - Vector3.up * upwardsModifier);
			var distance = (position - explosionPosition).magnitude;
			if(distance > radius) return;
			AddForce(away.normalized * force * (1 - distance / radius), mode);
		}
		public void AddExplosionForce(float force, Vector3 explosionPosition, float radius, float upwardsModifier)
		{
			AddExplosionForce(force, explosionPosition, radius, upwardsModifier, ForceMode.Force);
		}
		public void AddRelativeTorque(Vector3 torque, ForceMode mode)
		{
			if(!isKinematic) angularVelocity += mode == ForceMode.Impulse ? torque : torque * Time.deltaTime;
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts;
		public Collider collider;
	}

	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Reset() { touching.Clear(); }

		static IEnumerable<Collider> Active()
		{
			return Engine.components.OfType<Collider>().Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			foreach(var c in Active())
			{
				if((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Vector3 min, max;
				c.GetBox(out min, out max);
				float enter;
				if(Intersect(ray, min, max, out enter) && enter <= distance && enter < hitInfo.distance)
					hitInfo = new RaycastHit { distance = enter, collider = c };
			}
			return hitInfo.collider != null;
		}

		static bool Intersect(Ray ray, Vector3 min, Vector3 max, out float enter)
		{
			// Because near starts at 0, a ray whose origin lies inside a box hits it at distance 0
			// here, whereas Unity's Raycast does not detect a collider that contains the origin.
			float near = 0, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			enter = 0;
			for(int i = 0; i < 3; i++)
			{
				if(System.Math.Abs(d[i]) < 1e-8f)
				{
					if(o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			enter = near;
			return near <= far;
		}

		// One physics step: bodies move by their velocity, then boxes that begin to overlap send their events.
		internal static void Simulate()
		{
			// There is no gravity, drag or contact response here, unlike Unity: bodies only move
			// by their velocity and pass through one another, getting only the enter messages
			// below.
			float dt = Time.deltaTime;
			foreach(var body in Engine.components.OfType<Rigidbody>().Where(b => !b.destroyed && !b.isKinematic && b.gameObject.activeInHierarchy).ToArray())
			{
				body.position += body.velocity * dt;
				if(body.angularVelocity != Vector3.zero) body.rotation = body.rotation * Quaternion.Euler(body.angularVelocity * dt);
			}
			var colliders = Active().ToArray();
			var boxes = new (Vector3 min, Vector3 max, Vector3 velocity)[colliders.Length];
			for(int i = 0; i < colliders.Length; i++)
			{
				colliders[i].GetBox(out boxes[i].min, out boxes[i].max);
				var center = (boxes[i].min + boxes[i].max) * 0.5f;
				boxes[i].velocity = colliders[i].measured ? (center - colliders[i].lastCenter) / dt : Vector3.zero;
				colliders[i].measured = true;
				colliders[i].lastCenter = center;
			}
			var now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < colliders.Length; i++)
				for(int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					// Collision messages go out here even when neither side is a non-kinematic
					// rigidbody, as between a kinematic body and a box with no body, whereas Unity
					// sends OnCollisionEnter only when one side has a non-kinematic rigidbody.
					if(ra == rb) continue;
					if(!Overlap(boxes[i].min, boxes[i].max, boxes[j].min, boxes[j].max)) continue;
					now.Add((a, b));
					if(touching.Contains((a, b))) continue;
					if(a.isTrigger || b.isTrigger)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
						continue;
					}
					var point = ((boxes[i].min + boxes[i].max) * 0.5f + (boxes[j].min + boxes[j].max) * 0.5f) * 0.5f;
					var contacts = new[] { new ContactPoint { point = point } };
					var relative = boxes[j].velocity - boxes[i].velocity;
					a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, relativeVelocity = relative, contacts = contacts }, SendMessageOptions.DontRequireReceiver);
					b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, relativeVelocity = -relative, contacts = contacts }, SendMessageOptions.DontRequireReceiver);
				}
			touching = now;
		}

		static bool Overlap(Vector3 amin, Vector3 amax, Vector3 bmin, Vector3 bmax)
		{
			return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z;
		}
	}
}
