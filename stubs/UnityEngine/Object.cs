// Stand-in for the Unity engine (not Unity's code): objects, components, behaviours and transforms, doing
// what the engine does in the plainest way. Messages are found by name; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name
		{
			get { return ownName; }
			set { ownName = value; }
		}

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		/// <summary>
		/// Only a GameObject can be cloned here, so passing a component fails the cast, unlike
		/// Unity, which clones the component's whole object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return Engine.Clone((GameObject)original, null);
		}

		/// <summary>
		/// The rotation is ignored here, unlike Unity, which gives the clone that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position);
		}

		/// <summary>Every live component of that type in the scene.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.live)
					found.AddRange(go.GetComponents<T>());
			}
			return found.ToArray();
		}

		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}
	}
#pragma warning restore CS0660, CS0661

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool asset;
		internal bool kept;
		bool active = true;
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.buildingAsset;
			Transform t = new Transform();
			t.go = this;
			components.Add(t);
			if (!asset)
				Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get
			{
				Transform p = transform.parent;
				return active && (ReferenceEquals(p, null) || p.gameObject.activeInHierarchy);
			}
		}

		internal bool live
		{
			get { return !asset && !destroyed && activeInHierarchy; }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = live;
			active = value;
			if (!was && live)
				Engine.Enable(this);
			else if (was && !live)
				Engine.Disable(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.go = this;
			components.Add(c);
			if (live && c is MonoBehaviour)
				Engine.Wake((MonoBehaviour)(object)c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed)
					found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		/// <summary>Components on this object and its children, active ones only.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (activeInHierarchy)
				found.AddRange(GetComponents<T>());
			foreach (Transform child in transform)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T[] found = GetComponentsInChildren<T>();
			return found.Length > 0 ? found[0] : default(T);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == name && go.live)
					return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public T GetComponent<T>()
		{
			return go.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return go.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Here enabled is a plain field and changing it calls no OnEnable or OnDisable, unlike
		/// Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		/// <summary>
		/// The Coroutine returned is a new empty object, not the entry that was scheduled, unlike
		/// Unity, whose returned handle refers to the running routine.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Engine.coroutines.Add(new Coroutine { owner = this, routine = routine, frame = Engine.frameCount + 1 });
			return new Coroutine();
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
	}

	public class WaitForEndOfFrame
	{
	}

	/// <summary>
	/// Position adds the parent's position; a parent's rotation and scale are not applied. Angles are
	/// kept within 0 to 360, and rotations read and set as the engine's z-x-y Euler order has them.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPos;
		Vector3 localEuler;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 localPosition
		{
			get { return localPos; }
			set { localPos = value; }
		}

		public Vector3 position
		{
			get { return ReferenceEquals(parentT, null) ? localPos : parentT.position + localPos; }
			set { localPos = ReferenceEquals(parentT, null) ? value : value - parentT.position; }
		}

		public Vector3 localEulerAngles
		{
			get { return localEuler; }
			set { localEuler = Wrap(value); }
		}

		public Vector3 eulerAngles
		{
			get { return ReferenceEquals(parentT, null) ? localEuler : Wrap(parentT.eulerAngles + localEuler); }
			set { localEuler = Wrap(ReferenceEquals(parentT, null) ? value : value - parentT.eulerAngles); }
		}

		public Vector3 right
		{
			get { return Turn(eulerAngles, new Vector3(1, 0, 0)); }
			set { eulerAngles = new Vector3(0, 0, (float)Math.Atan2(value.y, value.x) * Mathf.Rad2Deg); }
		}

		public Vector3 forward
		{
			get { return Turn(eulerAngles, new Vector3(0, 0, 1)); }
			set
			{
				Vector3 f = value.normalized;
				eulerAngles = new Vector3((float)-Math.Asin(f.y) * Mathf.Rad2Deg, (float)Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			localEulerAngles = localEuler + eulers;
		}

		public Transform parent
		{
			get { return parentT; }
			set { SetParent(value); }
		}

		public Transform root
		{
			get { return ReferenceEquals(parentT, null) ? this : parentT.root; }
		}

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (!ReferenceEquals(parentT, null))
				parentT.children.Remove(this);
			parentT = p;
			if (!ReferenceEquals(p, null))
				p.children.Add(this);
			position = world;
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			foreach (Transform child in children)
			{
				if (child.name == name)
					return child;
			}
			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}

		static Vector3 Wrap(Vector3 e)
		{
			return new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
		}

		static float Wrap(float a)
		{
			a %= 360f;
			return a < 0 ? a + 360f : a;
		}

		// Applies z, then x, then y, as the engine composes Euler angles.
		static Vector3 Turn(Vector3 e, Vector3 v)
		{
			Spin(ref v.x, ref v.y, e.z);
			Spin(ref v.y, ref v.z, e.x);
			Spin(ref v.z, ref v.x, e.y);
			return v;
		}

		static void Spin(ref float a, ref float b, float degrees)
		{
			double r = degrees * Mathf.Deg2Rad;
			float turned = (float)(a * Math.Cos(r) - b * Math.Sin(r));
			b = (float)(a * Math.Sin(r) + b * Math.Cos(r));
			a = turned;
		}
	}
}
