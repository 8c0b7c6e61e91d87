// Stand-in for the UnityEngine engine (Unity 4): the player loop. The host (example/) registers its
// scenes, loads the first ones and calls Step once a frame; everything here is simulated, never the wall clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Step runs one simulated frame in a fixed order: pending scene loads, Start, FixedUpdate,
	/// physics, Update, coroutines, Invoke timers, component advancing, LateUpdate, queued
	/// destruction, and finally clearing the key-down set.
	/// </summary>
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public string method; public float due; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Timer> invokes = new List<Timer>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool building;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		#region Host

		// Destroys everything, sets time back to zero and keeps PlayerPrefs in the given file.
		public static void Reset(string playerPrefsFile)
		{
			foreach(var g in objects.ToArray()) if(g.transform.parent == null) DestroyNow(g);
			objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); loads.Clear(); scenes.Clear();
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			// A fixed seed of 1 makes every run draw the same numbers, while Unity's sequence
			// differs from run to run.
			Random.rng = new System.Random(1);
			PlayerPrefs.Open(playerPrefsFile);
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		// Builds the scene now, as Unity loads a scene before waking it: Awake once the builder has returned.
		public static void LoadScene(string name)
		{
			int first = objects.Count;
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			Wake(objects.Skip(first).ToList());
		}

		public static void AddLayer(int layer, string name) { LayerMask.names[layer] = name; }
		public static void SetTouch(int fingerId, Vector2 position) { Input.touchPositions[fingerId] = position; }
		public static void ReleaseTouch(int fingerId) { Input.touchPositions.Remove(fingerId); }
		public static void SetKey(KeyCode key, bool down)
		{
			if(down && Input.held.Add(key)) Input.down.Add(key);
			if(!down) Input.held.Remove(key);
		}

		public static void Step()
		{
			Time.Advance();
			foreach(var load in loads.ToArray())
			{
				// An additive async load finishes on its second Step, with progress going 0.5 and
				// then 1; in Unity, progress follows the real loading.
				load.progress += 0.5f;
				if(load.progress < 1) continue;
				loads.Remove(load);
				LoadScene(load.scene);
				load.isDone = true;
			}
			foreach(var b in Live()) if(!b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			// There is exactly one FixedUpdate per frame, since each frame lasts exactly
			// fixedDeltaTime; Unity runs as many as the elapsed real time requires.
			Message("FixedUpdate");
			Physics.Simulate();
			Message("Update");
			foreach(var co in coroutines.ToArray())
			{
				if(!co.done && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)) co.done = true;
				if(!co.done && co.Ready()) co.Resume();
			}
			coroutines.RemoveAll(c => c.done);
			foreach(var timer in invokes.Where(i => Time.time >= i.due - 1e-4f).ToArray())
			{
				invokes.Remove(timer);
				if(!timer.owner.destroyed) Call(timer.owner, timer.method);
			}
			foreach(var c in components.ToArray()) if(!c.destroyed && c.gameObject.activeInHierarchy) c.Advance(Time.deltaTime);
			Message("LateUpdate");
			foreach(var obj in destroyQueue.ToArray()) DestroyNow(obj);
			destroyQueue.Clear();
			components.RemoveAll(c => c.destroyed);
			objects.RemoveAll(g => g.destroyed);
			Input.down.Clear();
		}

		#endregion

		#region Objects

		internal static IEnumerable<MonoBehaviour> Live()
		{
			return components.ToArray().OfType<MonoBehaviour>().Where(b => !b.destroyed && b.awoken && b.gameObject.activeInHierarchy);
		}

		static void Message(string name)
		{
			foreach(var b in Live()) if(b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, name);
		}

		internal static Component Add(GameObject owner, Type type)
		{
			foreach(RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach(var t in r.types) if(owner.GetComponent(t) == null) Add(owner, t);
			var c = (Component)Activator.CreateInstance(type, true);
			c.owner = owner;
			owner.components.Add(c);
			components.Add(c);
			return c;
		}

		internal static List<GameObject> Hierarchy(GameObject root)
		{
			var list = new List<GameObject> { root };
			for(int i = 0; i < list.Count; i++) list.AddRange(list[i].transform.children.Select(t => t.gameObject));
			return list;
		}

		// Awake and OnEnable for what is new; OnEnable again for what was awake when it is activated again.
		internal static void Wake(IEnumerable<GameObject> gameObjects, bool activated = false)
		{
			if(building) return;
			foreach(var g in gameObjects.ToArray())
				foreach(var b in g.components.OfType<MonoBehaviour>().ToArray())
				{
					if(b.destroyed || !g.activeInHierarchy) continue;
					if(!b.awoken) { b.awoken = true; Call(b, "Awake"); if(b.enabled) Call(b, "OnEnable"); }
					else if(activated && b.enabled) Call(b, "OnEnable");
				}
		}

		internal static void DestroyNow(Object obj)
		{
			if(!obj) return;
			var g = obj as GameObject;
			if(g == null)
			{
				var c = (Component)obj;
				if(c is Transform) { DestroyNow(c.gameObject); return; }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if(c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
				return;
			}
			var all = Hierarchy(g);
			foreach(var o in all) o.destroyed = true;
			foreach(var o in all)
				foreach(var c in o.components)
				{
					c.destroyed = true;
					if(c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
				}
			if(g.transform.parentTransform != null) g.transform.parentTransform.children.Remove(g.transform);
		}

		// Instantiate: copies the hierarchy, its components and their serialized fields, pointing
		// references into the original at the clone's own parts.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation, bool place)
		{
			var source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = CloneTree(source, map);
			copy.name = source.name + "(Clone)";
			copy.SetActiveSilently(true);
			copy.transform.localPosition = place ? position.Value : source.transform.position;
			copy.transform.localRotation = place ? rotation : source.transform.rotation;
			foreach(var pair in map)
				if(pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			Wake(Hierarchy(copy));
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { layer = source.layer, tag = source.tag };
			copy.SetActiveSilently(source.activeSelf);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach(var c in source.components.Skip(1)) map[c] = copy.GetComponent(c.GetType()) ?? Add(copy, c.GetType());
			foreach(var child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParentLocal(copy.transform);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for(var t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach(var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if(f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					if(!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if(value is Object && map.TryGetValue((Object)value, out mapped)) return mapped;
			var array = value as Array;
			if(array != null)
			{
				var copy = (Array)array.Clone();
				for(int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			var list = value as IList;
			if(list != null && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach(var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other value, including an instance of a plain serializable class, is returned as
			// it is, so the clone shares it with the original; Unity's Instantiate copies such
			// values.
			return value;
		}

		#endregion

		#region Messages and coroutines

		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			var key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if(methods.TryGetValue(key, out found)) return found;
			for(var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[key] = found;
		}

		internal static bool Call(Component target, string name, params object[] args)
		{
			var m = Method(target.GetType(), name, args.Length);
			if(m == null && args.Length == 1) { m = Method(target.GetType(), name, 0); args = new object[0]; }
			if(m == null) return false;
			try
			{
				var result = m.Invoke(target, args);
				// Any message method that returns an IEnumerator runs as a coroutine here, while
				// Unity does this only for some messages, such as Start, and never for Update.
				if(result is IEnumerator) StartCoroutine((MonoBehaviour)target, (IEnumerator)result, null);
			}
			catch(TargetInvocationException e) { Report(e.InnerException); }
			return true;
		}

		internal static void Send(GameObject target, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if(target.activeInHierarchy)
				foreach(var b in target.components.OfType<MonoBehaviour>().ToArray())
					received |= hasValue ? Call(b, name, value) : Call(b, name);
			if(!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var co = new Coroutine { owner = owner, routine = routine, name = name };
			coroutines.Add(co);
			co.Resume();
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach(var co in coroutines) if(co.owner == owner && (name == null || co.name == name)) co.done = true;
		}

		internal static void Report(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		#endregion
	}
}
