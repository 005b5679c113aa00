// Stand-in for Unity's rendering, audio, animation, physics, input and storage (not Unity's
// code): only what the game's scripts and the example host call. Nothing is drawn or heard;
// the host's show command prints the state instead.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextAsset : Object
	{
		public readonly string text;

		public TextAsset(string text)
		{
			this.text = text;
		}
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	/// <summary>Each renderer, copies of a prefab included, has its own material.</summary>
	public class Renderer : Component
	{
		public Material material = new Material();

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.material = new Material { color = material.color, mainTexture = material.mainTexture };
			return copy;
		}
	}

	/// <summary>Orthographic only, looking along its forward axis; the screen is Screen.width by Screen.height.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.scene)
				{
					// Only the object's tag and activity are checked, and the Camera's enabled
					// flag is ignored; Unity's Camera.main takes only an enabled camera.
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null)
					{
						return go.GetComponent<Camera>();
					}
				}
				return null;
			}
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		float HalfWidth
		{
			get { return orthographicSize * Screen.width / Screen.height; }
		}

		public Vector3 ViewportToWorldPoint(Vector3 viewport)
		{
			return transform.position + transform.rotation * new Vector3((viewport.x * 2 - 1) * HalfWidth, (viewport.y * 2 - 1) * orthographicSize, viewport.z);
		}

		/// <summary>The world point under the pixel on the camera's plane, along the camera's forward.</summary>
		public Ray ScreenPointToRay(Vector3 pixel)
		{
			return new Ray(ViewportToWorldPoint(new Vector3(pixel.x / Screen.width, pixel.y / Screen.height, 0)), transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Quaternion r = transform.rotation;
			Vector3 local = new Quaternion(-r.x, -r.y, -r.z, r.w) * (world - transform.position);
			return new Vector3((local.x / HalfWidth + 1) / 2 * Screen.width, (local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
		}
	}

	/// <summary>Keeps whether it plays, the last one-shot clip and the one-shots that the host's show has not printed.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		/// <summary>
		/// This is a writable field that Play sets even when there is no clip; Unity's isPlaying is
		/// read-only.
		/// </summary>
		public bool isPlaying;
		public AudioClip lastOneShot;
		internal readonly List<AudioClip> oneShots = new List<AudioClip>();

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			lastOneShot = oneShot;
			oneShots.Add(oneShot);
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length;
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent animationEvent)
		{
			events.Add(animationEvent);
		}
	}

	/// <summary>Clips by name; a playing clip runs for its length and sends each event's function name to its object. No curves.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		AnimationClip playing;
		float playTime;
		internal string lastPlayed;

		public void AddClip(AnimationClip added, string newName)
		{
			clips[newName] = added;
		}

		public bool Play(string animationName)
		{
			if (!clips.ContainsKey(animationName))
			{
				return false;
			}
			playing = clips[animationName];
			playTime = 0;
			lastPlayed = animationName;
			return true;
		}

		public bool IsPlaying(string animationName)
		{
			return playing != null && clips.ContainsKey(animationName) && clips[animationName] == playing;
		}

		void OnEnable()
		{
			if (playAutomatically && clip != null)
			{
				Play(clip.name);
			}
		}

		void Update()
		{
			if (playing == null)
			{
				return;
			}
			AnimationClip current = playing;
			float from = playTime;
			playTime += Time.deltaTime;
			foreach (AnimationEvent e in current.events)
			{
				if (e.time > from && e.time <= playTime + 0.0001f)
				{
					gameObject.SendMessage(e.functionName);
				}
			}
			if (playing == current && playTime >= current.length)
			{
				playing = null;
			}
		}
	}

	/// <summary>A box of size centred on the transform, turned with it: what Physics.Raycast hits.</summary>
	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			return Raycast(ray, out hit, float.PositiveInfinity);
		}

		/// <summary>The nearest box of an active scene object that the ray enters.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = maxDistance };
			bool found = false;
			foreach (GameObject go in Engine.scene)
			{
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (box == null || !go.activeInHierarchy)
				{
					continue;
				}
				Transform t = go.transform;
				Quaternion back = new Quaternion(-t.rotation.x, -t.rotation.y, -t.rotation.z, t.rotation.w);
				Vector3 o = back * (ray.origin - t.position);
				Vector3 d = back * ray.direction;
				float[] origin = { o.x, o.y, o.z }, direction = { d.x, d.y, d.z };
				float[] half = { box.size.x * t.localScale.x / 2, box.size.y * t.localScale.y / 2, box.size.z * t.localScale.z / 2 };
				// near starts at 0, so a ray that starts inside a box hits it at distance 0;
				// Unity's Raycast does not report colliders that contain the ray's origin.
				double near = 0, far = double.PositiveInfinity;
				for (int axis = 0; axis < 3; axis++)
				{
					if (Math.Abs(direction[axis]) < 1e-9)
					{
						if (Math.Abs(origin[axis]) > half[axis])
						{
							near = double.PositiveInfinity;
						}
						continue;
					}
					double t1 = (-half[axis] - origin[axis]) / direction[axis];
					double t2 = (half[axis] - origin[axis]) / direction[axis];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hit.distance)
				{
					hit = new RaycastHit { transform = t, distance = (float)near };
					found = true;
				}
			}
			return found;
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	/// <summary>The host sets the state of each frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static KeyCode keyDown;
		public static readonly List<Touch> touches = new List<Touch>();

		public static bool GetMouseButtonDown(int button)
		{
			// Only the left button (0) can read as pressed here; Unity also reports the right and
			// middle buttons.
			return button == 0 && mouseButtonDown;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && keyDown == key;
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are writable fields with fixed defaults, where Unity gives read-only properties
		/// set by the display.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public enum EventType
	{
		MouseDown,
		MouseUp,
		MouseDrag
	}

	public class Event
	{
		public static Event current;
		public readonly EventType type;

		public Event(EventType type)
		{
			this.type = type;
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is a fixed, writable step of one thirtieth of a second; Unity measures deltaTime
		/// each frame.
		/// </summary>
		public static float deltaTime = 1f / 30;
	}

	public static class Application
	{
		/// <summary>Takes effect at the end of the current frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index.ToString();
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}
}
