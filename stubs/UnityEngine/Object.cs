// Stand-in for the UnityEngine engine (Unity 4): objects, game objects, components and behaviours.
// A plain replacement written from the game's calls so that its scripts run; Engine steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Unity's null: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			if(aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { if(obj) Engine.destroyQueue.Add(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		/// <summary>
		/// Only components are searched here, so asking for GameObject or another type that is not
		/// a component gives null, unlike Unity, which can find those too.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			return Engine.components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy);
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object Instantiate(Object original) { return Engine.Clone(original, null, Quaternion.identity, false); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation, true); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type[] types;
		public RequireComponent(Type a) { types = new[] { a }; }
		public RequireComponent(Type a, Type b) { types = new[] { a, b }; }
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal List<Component> components = new List<Component>();
		bool active = true;
		int layerIndex;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public int layer { get { return layerIndex; } set { layerIndex = value; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// A tag that is not defined just gives false here, whereas Unity logs an error for it.
		/// </summary>
		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SetActive(bool value)
		{
			var wasActive = activeInHierarchy;
			active = value;
			// Deactivating only clears the flag here and sends no OnDisable, unlike Unity, which
			// calls OnDisable on the enabled behaviours that go inactive.
			if(value) Engine.Wake(Engine.Hierarchy(this), !wasActive);
		}

		internal void SetActiveSilently(bool value) { active = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = Engine.Add(this, type);
			if(!Engine.building) Engine.Wake(new[] { this });
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public T GetComponentInChildren<T>() where T : class { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			return Engine.Hierarchy(this).Where(g => includeInactive || g.activeInHierarchy)
				.SelectMany(g => g.components).Where(c => !c.destroyed).OfType<T>().ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, true, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, false, options); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		/// <summary>
		/// The whole name is compared, so a path such as "Parent/Child" finds nothing here, unlike
		/// Unity, which walks the hierarchy by such a path.
		/// </summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public bool CompareTag(string tag) { return owner.CompareTag(tag); }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(false); }

		public void SendMessage(string methodName, object value, SendMessageOptions options) { owner.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { owner.SendMessage(methodName, options); }

		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Camera camera { get { return owner.camera; } }
		public Collider collider { get { return owner.collider; } }
		public Animation animation { get { return owner.animation; } }
		public AudioSource audio { get { return owner.audio; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }

		// Timed components (animation, audio) advance here once a step.
		internal virtual void Advance(float deltaTime) { }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity's
		/// property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Timer { owner = this, method = methodName, due = Time.time + time }); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal object waitFor;
		internal float due;
		internal int frame;
		internal bool done;

		internal bool Ready()
		{
			if(frame >= Time.frameCount) return false;
			if(waitFor is WaitForSeconds) return Time.time >= due - 1e-4f;
			if(waitFor is Coroutine) return ((Coroutine)waitFor).done;
			if(waitFor is AsyncOperation) return ((AsyncOperation)waitFor).isDone;
			return true;
		}

		internal void Resume()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch(Exception e) { Engine.Report(e); more = false; }
			if(!more) { done = true; return; }
			waitFor = routine.Current;
			frame = Time.frameCount;
			if(waitFor is WaitForSeconds) due = Time.time + ((WaitForSeconds)waitFor).seconds;
		}
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
