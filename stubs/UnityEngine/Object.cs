// Stand-in of the Unity engine: objects, components and the scene's game objects, plain enough
// that the game's scripts run outside Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed object compares equal to null, as in Unity.
		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			GameObject go = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = go.CloneTree(null);
			copy.AwakeTree();
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static void Destroy(Object obj)
		{
			// The object is destroyed at once, unlike Unity, which destroys it only after the
			// current frame's update loop.
			if (IsNull(obj)) return;
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; }
			else obj.destroyed = true;
		}

		/// <summary>The active components of a type in the scene.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;
		public GameObject gameObject { get { return _gameObject; } }
		public Transform transform { get { return _gameObject.transform; } }
		public override string name { get { return _gameObject.name; } set { _gameObject.name = value; } }
		public string tag { get { return _gameObject.tag; } set { _gameObject.tag = value; } }

		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }

		// Called on the copy made by Instantiate, so that a component holding its own data can
		// stop sharing it with the original.
		internal virtual void OnCloned() { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				bool wasOff = !_enabled;
				_enabled = value;
				// Only OnEnable is sent; turning a behaviour off sends nothing here, unlike Unity,
				// which calls OnDisable.
				if (value && wasOff && this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) mb.SendMessage("OnEnable");
			}
		}
		public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal Func<bool> waiting;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Engine.FindMessage(GetType(), methodName, value == null ? 0 : 1);
			IEnumerator routine = (IEnumerator)m.Invoke(this, value == null ? null : new[] { value });
			return StartCoroutine(routine);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(c);
			Engine.Advance(c);
			return c;
		}

		internal void SendMessage(string message)
		{
			MethodInfo m = Engine.FindMessage(GetType(), message, 0);
			if (m != null) Engine.Invoke(this, m);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool _active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			SetTransform(new Transform());
			Engine.objects.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		void SetTransform(Transform t)
		{
			t._gameObject = this;
			if (transform != null)
			{
				t.CopyPlace(transform);
				t.parentField = transform.parentField;
				t.children.AddRange(transform.children);
				foreach (Transform child in t.children) child.parentField = t;
				if (t.parentField != null) t.parentField.children[t.parentField.children.IndexOf(transform)] = t;
				components.Remove(transform);
			}
			components.Insert(0, t);
			transform = t;
		}

		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy
		{
			get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (_active == value) return;
			bool before = activeInHierarchy;
			_active = value;
			if (value && !before && activeInHierarchy) AwakeTree();
			// Deactivating only stops the tree's coroutines; unlike Unity, no OnDisable is sent to
			// its behaviours.
			if (!value && before) foreach (GameObject g in Tree()) Engine.coroutines.RemoveAll(c => c.owner.gameObject == (object)g);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c._gameObject = this;
			Engine.InitSerializedFields(c);
			if (c is Transform t) { SetTransform(t); return t; }
			components.Add(c);
			if (c is MonoBehaviour mb && Engine.loaded && activeInHierarchy) Engine.Awaken(mb);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T[] GetComponentsInChildren<T>()
		{
			return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
				foreach (GameObject g in child.gameObject.Tree()) yield return g;
		}

		public static GameObject Find(string name)
		{
			// Only an exact name match is found here, unlike Unity, which also takes a path of
			// names joined by '/'.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		internal void AwakeTree()
		{
			if (!Engine.loaded) return;
			foreach (GameObject g in Tree().ToList())
			{
				if (!g.activeInHierarchy) continue;
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				{
					if (!mb.awoken) Engine.Awaken(mb);
					else if (mb.enabled) mb.SendMessage("OnEnable");
				}
			}
		}

		internal void DestroyTree()
		{
			foreach (GameObject g in Tree().ToList())
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				Engine.objects.Remove(g);
				Engine.coroutines.RemoveAll(c => c.owner.gameObject == (object)g);
			}
			if (transform.parentField != null) transform.parentField.children.Remove(transform);
		}

		// Copies this object, its components with their fields and its children; references
		// inside the copied tree are pointed at the copies, as Unity's Instantiate does.
		internal GameObject CloneTree(Dictionary<object, object> map)
		{
			bool root = map == null;
			map = map ?? new Dictionary<object, object>();
			GameObject copy = new GameObject(name) { tag = tag, _active = _active };
			map[this] = copy;
			MethodInfo clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);
			foreach (Component c in components)
			{
				Component cc = (Component)clone.Invoke(c, null);
				cc._gameObject = copy;
				if (cc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				if (cc is Transform t)
				{
					t.children = new List<Transform>();
					t.parentField = null;
					copy.components.Remove(copy.transform);
					copy.components.Insert(0, t);
					copy.transform = t;
				}
				else copy.components.Add(cc);
				cc.OnCloned();
				map[c] = cc;
			}
			foreach (Transform child in transform.children)
			{
				GameObject childCopy = child.gameObject.CloneTree(map);
				childCopy.transform.parentField = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			if (root)
			{
				foreach (object o in map.Values)
					if (o is Component cc) Engine.Remap(cc, map);
			}
			return copy;
		}
	}

	public class Transform : Component
	{
		internal Transform parentField;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal virtual void CopyPlace(Transform other)
		{
			localPosition = other.localPosition;
			localRotation = other.localRotation;
			localScale = other.localScale;
		}

		public Transform parent
		{
			get { return parentField; }
			set
			{
				Vector3 world = position;
				if (parentField != null) parentField.children.Remove(this);
				parentField = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform root { get { return parentField == null ? this : parentField.root; } }

		public Vector3 position
		{
			// World position is the parents' local positions added up, ignoring their rotation and
			// scale, unlike Unity.
			get { return parentField == null ? localPosition : parentField.position + localPosition; }
			set { localPosition = parentField == null ? value : value - parentField.position; }
		}

		/// <summary>
		/// The world rotation is just the local one; a parent's rotation is not applied, unlike
		/// Unity.
		/// </summary>
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		public int childCount { get { return children.Count; } }

		/// <summary>
		/// Only direct children are matched by exact name, unlike Unity, which also follows '/'
		/// paths.
		/// </summary>
		public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }
	}

	public class RectTransform : Transform
	{
		public Vector2 offsetMax;

		internal override void CopyPlace(Transform other)
		{
			base.CopyPlace(other);
			if (other is RectTransform r) offsetMax = r.offsetMax;
		}
	}
}
