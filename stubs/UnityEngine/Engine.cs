// Stand-in for the Unity engine (not Unity's code): the host's side of it. The start program registers
// scenes and prefabs here, loads a scene, presses keys, sends physics contacts and runs frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool buildingAsset;
		internal static int frameCount;
		internal static string scene = "";
		internal static string nextScene;
		internal static bool quit;
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static double fixedTime;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Where Debug.Log's lines go.</summary>
		public static Action<string> Log = Console.WriteLine;

		public static bool QuitRequested
		{
			get { return quit; }
		}

		public static string DataPath
		{
			set { Application.data = value; }
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>Builds a prefab: objects made inside build are assets, outside every scene.</summary>
		public static void RegisterPrefab(string name, Action<GameObject> build)
		{
			buildingAsset = true;
			try
			{
				GameObject root = new GameObject(name);
				build(root);
				prefabs[name] = root;
			}
			finally
			{
				buildingAsset = false;
			}
		}

		internal static GameObject Prefab(string name)
		{
			GameObject found;
			prefabs.TryGetValue(name, out found);
			return found;
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.transform.root.gameObject.kept)
					Remove(go);
			}
			coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
			scene = name;
			scenes[name]();
		}

		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static void Release(KeyCode key)
		{
			released.Add(key);
		}

		/// <summary>Sends a message to every behaviour on the object, as the physics engine does for contacts.</summary>
		public static void Send(GameObject go, string message, object argument)
		{
			if (!go.live)
				return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.destroyed)
					Call(mb, message, argument);
			}
		}

		/// <summary>One frame: pending Starts, fixed steps, Update, coroutines, destroys, then a scene load.</summary>
		public static void Frame()
		{
			frameCount++;
			down = pressed;
			up = released;
			pressed = new HashSet<KeyCode>();
			released = new HashSet<KeyCode>();
			RunStarts();
			fixedTime += Time.deltaTime;
			// Bodies are stepped before FixedUpdate is broadcast, whereas Unity calls FixedUpdate
			// first and runs its physics step after it.
			while (fixedTime >= 0.02 - 1e-9)
			{
				fixedTime -= 0.02;
				foreach (GameObject go in objects)
				{
					foreach (Component c in go.components)
					{
						Rigidbody2D body = c as Rigidbody2D;
						if (body != null)
							body.Step();
					}
				}
				Broadcast("FixedUpdate");
			}
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner.gameObject.live || c.owner.destroyed)
					coroutines.Remove(c);
				else if (c.frame <= frameCount)
				{
					c.frame = frameCount + 1;
					if (!c.routine.MoveNext())
						coroutines.Remove(c);
				}
			}
			foreach (Object o in destroyQueue.ToArray())
			{
				GameObject go = o as GameObject;
				if (go != null)
					Remove(go);
				else if (o is Component)
					((Component)o).gameObject.components.Remove((Component)o);
				o.destroyed = true;
			}
			destroyQueue.Clear();
			if (nextScene != null)
			{
				string name = nextScene;
				nextScene = null;
				LoadScene(name);
			}
		}

		/// <summary>
		/// This only marks the tree destroyed. Unlike Unity, no OnDisable or OnDestroy is sent,
		/// whether the object goes through Destroy or through a scene load.
		/// </summary>
		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform)
				Remove(child.gameObject);
			if (!ReferenceEquals(go.transform.parent, null) && !go.transform.parent.destroyed)
				go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
		}

		static void RunStarts()
		{
			while (true)
			{
				List<MonoBehaviour> waiting = new List<MonoBehaviour>();
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (!mb.started && mb.awoken)
						waiting.Add(mb);
				}
				if (waiting.Count == 0)
					return;
				foreach (MonoBehaviour mb in waiting)
				{
					if (!mb.started && mb.enabled && mb.gameObject.live)
					{
						mb.started = true;
						Call(mb, "Start", null);
					}
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started && mb.enabled && mb.gameObject.live && !mb.destroyed)
					Call(mb, message, null);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				if (!go.live)
					continue;
				foreach (Component c in go.components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enabled)
						all.Add(mb);
				}
			}
			return all;
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
			if (mb.enabled)
				Call(mb, "OnEnable", null);
		}

		internal static void Enable(GameObject go)
		{
			if (!go.live)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour)
					Wake((MonoBehaviour)c);
			}
			foreach (Transform child in go.transform)
				Enable(child.gameObject);
		}

		internal static void Disable(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.enabled && mb.awoken)
					Call(mb, "OnDisable", null);
			}
			foreach (Transform child in go.transform)
			{
				if (child.gameObject.activeSelf)
					Disable(child.gameObject);
			}
		}

		// Messages are found by name, public or private, on the behaviour's class or a base class.
		static void Call(MonoBehaviour mb, string message, object argument)
		{
			MethodInfo m = Find(mb.GetType(), message, argument == null ? 0 : 1);
			if (m == null)
				return;
			try
			{
				m.Invoke(mb, argument == null ? null : new object[] { argument });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static MethodInfo Find(Type type, string message, int parameters)
		{
			string key = type.FullName + "." + message + "/" + parameters;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == message && m.GetParameters().Length == parameters)
						found = m;
				}
			}
			methods[key] = found;
			return found;
		}

		// Copies the prefab's objects and components; references inside the copied tree point at the
		// copies. The game's own scripts keep only their public fields, as the engine serializes them.
		internal static GameObject Clone(GameObject original, Vector3? position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			if (position.HasValue)
				copy.transform.position = position.Value;
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			Enable(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.layer = original.layer;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			if (!original.activeSelf)
				copy.SetActive(false);
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				made.go = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in original.transform)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
					continue;
				bool engine = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Private fields of the game's scripts are skipped even when marked
					// SerializeField, and public ones are copied even when marked NonSerialized.
					// Unity copies the former and skips the latter.
					if (engine || f.IsPublic)
						f.SetValue(to, Map(f.GetValue(from), map));
				}
			}
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped))
				return mapped;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Map(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
