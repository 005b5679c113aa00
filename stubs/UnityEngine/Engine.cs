// Stand-in for the Unity engine (not Unity's code): the scene, the lifecycle and the frame loop
// that Unity runs for the game's scripts. The example host builds the scenes and calls Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Every scene object, in the order it was made.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();
		/// <summary>The scene builders by level name ("0", "3d").</summary>
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		/// <summary>The input events that OnGUI receives in the next frame.</summary>
		public static readonly List<EventType> guiEvents = new List<EventType>();
		/// <summary>Exceptions that scripts threw, as Unity logs them and goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static bool quit;
		internal static string pendingLevel;
		internal static bool building;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

		/// <summary>Destroys the scene, builds the named one, then sends Awake and OnEnable.</summary>
		public static void Load(string level)
		{
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			scene.Clear();
			coroutines.Clear();
			building = true;
			builders[level]();
			building = false;
			Wake(new List<GameObject>(scene));
		}

		/// <summary>Awake on every behaviour of the objects, then OnEnable on those active.</summary>
		internal static void Wake(List<GameObject> objects)
		{
			foreach (GameObject go in objects)
			{
				foreach (Component c in go.components.ToArray())
				{
					Call(c, "Awake");
				}
			}
			foreach (GameObject go in objects)
			{
				if (go.activeInHierarchy)
				{
					foreach (Component c in go.components.ToArray())
					{
						Call(c, "OnEnable");
					}
				}
			}
		}

		/// <summary>One frame: Start, Update, coroutines, OnGUI for each input event, then a pending LoadLevel (true when one took effect).</summary>
		public static bool Frame()
		{
			List<Behaviour> live = Behaviours();
			foreach (Behaviour b in live)
			{
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (Behaviour b in live)
			{
				if (b.started && Live(b))
				{
					Call(b, "Update");
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				c.wait -= Time.deltaTime;
				if (!Live(c.owner))
				{
					coroutines.Remove(c);
				}
				else if (c.wait <= 0.0001f)
				{
					Step(c);
				}
			}
			foreach (EventType type in guiEvents)
			{
				Event.current = new Event(type);
				foreach (Behaviour b in Behaviours())
				{
					if (Live(b))
					{
						Call(b, "OnGUI");
					}
				}
			}
			guiEvents.Clear();
			if (pendingLevel == null)
			{
				return false;
			}
			string level = pendingLevel;
			pendingLevel = null;
			Load(level);
			return true;
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject go in scene.ToArray())
			{
				foreach (Component c in go.components)
				{
					if (c is Behaviour)
					{
						list.Add((Behaviour)c);
					}
				}
			}
			return list;
		}

		static bool Live(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}

		/// <summary>Runs the routine to its next yield; a WaitForSeconds sets how long it waits.</summary>
		static void Step(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception ex)
			{
				Report(ex);
				more = false;
			}
			if (!more)
			{
				coroutines.Remove(c);
			}
			else if (c.routine.Current is WaitForSeconds)
			{
				c.wait = ((WaitForSeconds)c.routine.Current).seconds;
			}
		}

		/// <summary>A copy of the prefab in the scene, named &lt;name&gt;(Clone), woken at once.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			List<GameObject> made = new List<GameObject>();
			GameObject copy = Copy(original, null, made);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!building)
			{
				Wake(made);
			}
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, List<GameObject> made)
		{
			GameObject go = new GameObject(original.name);
			made.Add(go);
			go.tag = original.tag;
			go.active = original.active;
			go.transform.position = original.transform.position;
			go.transform.rotation = original.transform.rotation;
			go.transform.localScale = original.transform.localScale;
			go.transform.parent = parent;
			foreach (Component c in original.components)
			{
				if (!(c is Transform))
				{
					Component clone = c.Copy();
					clone.gameObject = go;
					go.components.Add(clone);
				}
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, go.transform, made);
			}
			return go;
		}

		/// <summary>Calls the named method of the component, public or not, declared or inherited.</summary>
		internal static void Call(Component target, string name, params object[] args)
		{
			MethodInfo method = Find(target.GetType(), name);
			if (method == null)
			{
				return;
			}
			object[] given = method.GetParameters().Length == 0 ? null : args;
			object result;
			try
			{
				result = method.Invoke(target, given);
			}
			catch (TargetInvocationException ex)
			{
				Report(ex.InnerException);
				return;
			}
			if (result is IEnumerator)
			{
				StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1)
						{
							found = m;
							break;
						}
					}
				}
				methods[key] = found;
			}
			return found;
		}

		static void Report(Exception ex)
		{
			errors.Add(ex);
			Console.WriteLine("Exception: " + ex);
		}
	}
}
