// Stand-in of the Unity engine: the engine loop that a host (the example, the tests) runs in place
// of Unity. It calls the scripts' messages as Unity does and runs their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

		// False while the host builds a scene: Awake waits for the first frame, when the scene's
		// fields are all set, as they are when Unity loads a scene. Once true, Awake runs at once.
		internal static bool loaded;

		/// <summary>Seconds one frame lasts at timeScale 1.</summary>
		public static float frameTime = 0.02f;

		/// <summary>Exceptions thrown by scripts; Unity logs them and goes on, and so does this.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Empties the scene and resets time and input, for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) g.destroyed = true;
			objects.Clear();
			coroutines.Clear();
			errors.Clear();
			loaded = false;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
			Application.loadedLevelName = "";
		}

		internal static void LoadLevel()
		{
			foreach (GameObject g in objects.Where(g => g.transform.root.gameObject.keepOnLoad == false).ToList()) g.DestroyTree();
			coroutines.RemoveAll(c => c.owner.destroyed);
			loaded = false;
		}

		/// <summary>Runs frames: Awake, Start, FixedUpdate, Update, coroutines, LateUpdate.</summary>
		public static void Step(int frames = 1)
		{
			for (int f = 0; f < frames; f++) Frame();
		}

		static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			loaded = true;
			foreach (MonoBehaviour mb in Live().Where(mb => !mb.awoken))
				if (!mb.awoken && mb.gameObject.activeInHierarchy) Awaken(mb);
			foreach (MonoBehaviour mb in Live())
				if (!mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; mb.SendMessage("Start"); }
			if (Time.timeScale > 0) Send("FixedUpdate");
			Send("Update");
			foreach (Coroutine c in coroutines.ToList())
				if (coroutines.Contains(c) && (c.waiting == null || !c.waiting())) Advance(c);
			Send("LateUpdate");
			Input.EndFrame();
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return Object.FindObjectsOfType<MonoBehaviour>();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in Live())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) mb.SendMessage(message);
		}

		internal static void Awaken(MonoBehaviour mb)
		{
			mb.awoken = true;
			mb.SendMessage("Awake");
			if (mb.enabled && !mb.destroyed) mb.SendMessage("OnEnable");
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMessage(Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (messages.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				if (found != null) break;
			}
			messages[key] = found;
			return found;
		}

		internal static void Invoke(MonoBehaviour mb, MethodInfo m)
		{
			try { m.Invoke(mb, null); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		static void Report(Exception e)
		{
			errors.Add(e);
			Console.WriteLine(e);
		}

		// Runs a coroutine up to its next yield and notes what it waits for.
		internal static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more) { coroutines.Remove(c); return; }
			object current = c.routine.Current;
			if (current is WaitForSeconds w) { float until = Time.time + w.seconds; c.waiting = () => Time.time < until; }
			else if (current is WWW www) c.waiting = () => !www.isDone;
			else c.waiting = null;
		}

		// Unity gives a script's public arrays and strings empty values, never null.
		internal static void InitSerializedFields(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType == typeof(string)) f.SetValue(c, "");
			}
		}

		// Points the fields of a copied component at the copies of the objects they referred to.
		internal static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v is Object && map.TryGetValue(v, out object copy)) f.SetValue(c, copy);
					else if (v is Object[] array && array.Any(o => (object)o != null && map.ContainsKey(o)))
					{
						Array a = (Array)array.Clone();
						for (int i = 0; i < a.Length; i++)
							if (array[i] != null && map.TryGetValue(array[i], out object e)) a.SetValue(e, i);
						f.SetValue(c, a);
					}
				}
			}
		}
	}
}
