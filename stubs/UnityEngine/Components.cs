// Stand-in for the UnityEngine engine (Unity 4): cameras, animation, audio, particles, renderers and assets.
// Nothing is drawn or heard: audio prints the clip it plays, the other parts keep the state the game reads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Cameras project through a plain pinhole or orthographic model over the fixed screen size,
	/// with no pixel rectangle; animation and audio states advance with Engine's step and end once
	/// their clip's length has played.
	/// </summary>
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;
		public int cullingMask = -1;

		public static Camera main
		{
			get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); }
		}

		public static Camera[] allCameras
		{
			get { return Engine.components.OfType<Camera>().Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy).ToArray(); }
		}

		// The camera-space point (z along forward) for a screen point.
		Vector3 Local(Vector3 screen)
		{
			float nx = screen.x / Screen.width * 2 - 1, ny = screen.y / Screen.height * 2 - 1, aspect = (float)Screen.width / Screen.height;
			if(orthographic) return new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, screen.z);
			var h = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(nx * h * aspect * screen.z, ny * h * screen.z, screen.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + transform.rotation * Local(position); }
		public Ray ScreenPointToRay(Vector3 position)
		{
			if(orthographic) return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
			return new Ray(transform.position, transform.rotation * Local(new Vector3(position.x, position.y, 1)));
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			float w = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * p.z;
			return new Vector3((p.x / (w * aspect) + 1) * 0.5f * Screen.width, (p.y / w + 1) * 0.5f * Screen.height, p.z);
		}
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1;
		public bool enabled;
		public float length { get { return clip.length; } }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		List<AnimationClip> clips = new List<AnimationClip>();
		[NonSerialized] List<AnimationState> states;

		List<AnimationState> States
		{
			get { return states ?? (states = clips.Select(c => new AnimationState { name = c.name, clip = c }).ToList()); }
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			States.Add(new AnimationState { name = newName, clip = clip });
			clips.Add(clip);
			if(this.clip == null) this.clip = clip;
		}

		public AnimationState this[string name] { get { return States.FirstOrDefault(s => s.name == name); } }
		public int GetClipCount() { return States.Count; }
		public IEnumerator GetEnumerator() { return States.ToArray().GetEnumerator(); }
		public bool isPlaying { get { return States.Any(s => s.enabled); } }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name)
		{
			var state = this[name];
			if(state == null && clip != null && clip.name == name) AddClip(clip, name);
			state = this[name];
			if(state == null) return false;
			foreach(var other in States) if(other != state) { other.enabled = false; other.time = 0; }
			state.enabled = true;
			return true;
		}
		public void Stop() { foreach(var s in States) { s.enabled = false; s.time = 0; } }

		internal override void Advance(float deltaTime)
		{
			foreach(var s in States.Where(s => s.enabled))
			{
				s.time += s.speed * deltaTime;
				// A clip always stops when it reaches its end, since this stub has no wrap mode;
				// in Unity, a looping wrap mode keeps playing.
				if(s.speed > 0 && s.time >= s.length) { s.enabled = false; s.time = 0; }
			}
		}
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool mute;
		[NonSerialized] float playedTime;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
			playedTime = 0;
			if(isPlaying && !mute) Debug.Log("[audio] " + clip.name);
		}
		public void Stop() { isPlaying = false; }

		internal override void Advance(float deltaTime)
		{
			playedTime += deltaTime * pitch;
			if(isPlaying && !loop && playedTime >= clip.length) isPlaying = false;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public float duration = 1;
		/// <summary>
		/// Emit, Play and Clear do nothing in this stub, whereas Unity spawns, starts and removes
		/// particles.
		/// </summary>
		public void Emit(int count) { }
		public void Play() { }
		public void Clear() { }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.white; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public sealed class TrailRenderer : Renderer
	{
		public float time;
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices, normals;
		public int[] triangles;
		public Vector2[] uv;
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh;
	}

	// Editor drawing only: no effect here.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
