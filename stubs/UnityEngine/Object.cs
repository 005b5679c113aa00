// Stand-in for Unity's objects and components (not Unity's code): only what the game's scripts
// and the example host call. A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int instanceId = NextId();

		internal static int NextId()
		{
			return ++lastId;
		}
		internal bool destroyed;
		public string name = "";

		public int GetInstanceID()
		{
			return instanceId;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; any other original throws InvalidCastException
			// at the cast, while Unity's Instantiate also copies components.
			return Engine.Instantiate((GameObject)original, position, rotation);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal readonly bool inScene = !Prefab.making;
		public readonly Transform transform;

		/// <summary>A scene object; while the host makes prefabs (Prefab), an asset outside the scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene)
			{
				Engine.scene.Add(this);
			}
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Sends OnEnable to the behaviours that this makes active in the hierarchy.</summary>
		public void SetActive(bool value)
		{
			// Only activation sends a message here; deactivating sends no OnDisable, which Unity
			// would send.
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy && !Engine.building && inScene && !destroyed)
			{
				Enable(this);
			}
		}

		static void Enable(GameObject go)
		{
			if (!go.active)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				Engine.Call(c, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				Enable(child.gameObject);
			}
		}

		/// <summary>Null lists and arrays of serialized fields become empty and null strings "", as Unity's serializer leaves them.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			for (Type t = typeof(T); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && f.GetValue(c) == null)
					{
						if (f.FieldType == typeof(string))
						{
							f.SetValue(c, "");
						}
						else if (f.FieldType.IsArray)
						{
							f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
						}
						else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
						{
							f.SetValue(c, Activator.CreateInstance(f.FieldType));
						}
					}
				}
			}
			components.Add(c);
			if (!Engine.building && inScene && !destroyed)
			{
				Engine.Call(c, "Awake");
				if (activeInHierarchy)
				{
					Engine.Call(c, "OnEnable");
				}
			}
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
				{
					return (T)c;
				}
			}
			return null;
		}

		/// <summary>This object, then its children depth first, only those active in the hierarchy.</summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
			{
				return null;
			}
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (found != null)
				{
					return found;
				}
				found = child.gameObject.GetComponentInChildren<T>();
			}
			return found;
		}

		/// <summary>Calls the method of that name on every component; no receiver is no error.</summary>
		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			// Unity's default SendMessage logs an error when no component has the method; this
			// stub stays silent.
			foreach (Component c in components.ToArray())
			{
				Engine.Call(c, methodName, value);
			}
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public GameObject gameObject
		{
			get { return this; }
		}
	}

	/// <summary>The host makes prefabs (assets outside the scene) inside Prefab.Make.</summary>
	public static class Prefab
	{
		internal static bool making;

		public static GameObject Make(string name)
		{
			making = true;
			GameObject go = new GameObject(name);
			making = false;
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.GetComponent<Renderer>(); }
		}

		public AudioSource audio
		{
			get { return gameObject.GetComponent<AudioSource>(); }
		}

		public Animation animation
		{
			get { return gameObject.GetComponent<Animation>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		/// <summary>The field-by-field copy that Instantiate gives a prefab's component.</summary>
		internal virtual Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.instanceId = NextId();
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal float wait;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	/// <summary>World position and rotation of the object; the parent only orders the hierarchy.</summary>
	public class Transform : Component
	{
		/// <summary>
		/// Position and rotation are plain world fields here, so moving a parent does not move its
		/// children, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public void Rotate(Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}
}
