// Stand-in for the engine's player loop: the host's frame API (Step, Run, Clear) that Unity itself does not expose.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		/// <summary>
		/// The scene names in build order, as Unity's build settings list them.
		/// </summary>
		public static string[] Scenes = new string[0];

		internal static string pendingLevel;

		/// <summary>
		/// Runs one frame of the given length.
		/// </summary>
		public static void Step (float seconds)
		{
			Time.Advance (seconds);
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour) all.Add ((MonoBehaviour)c);

			// Awake waits for the next Step here, unlike Unity, which calls it inside AddComponent
			// when the object is active; objects built between frames all awake together.
			foreach (MonoBehaviour b in all)
				if (!b.awoken && Live (b)) {
					b.awoken = true;
					Call (b, "Awake");
				}
			foreach (MonoBehaviour b in all)
				if (b.awoken && !b.started && b.enabled && Live (b)) {
					b.started = true;
					object routine = Call (b, "Start");
					if (routine is IEnumerator) b.StartCoroutine ((IEnumerator)routine);
				}
			// FixedUpdate runs exactly once per Step with the frame's own length, unlike Unity,
			// which runs it zero or more times per frame on a fixed timestep.
			Each (all, "FixedUpdate");
			Physics.Simulate (Time.deltaTime);
			Each (all, "Update");
			foreach (Coroutine c in coroutines.ToArray ())
				if (c.alive && c.ready) c.Advance ();
			coroutines.RemoveAll (c => !c.alive);
			Animation.sampledAt = Time.timeExact;
			Each (all, "LateUpdate");
			EndFrame ();
		}

		/// <summary>
		/// Runs frames of the given length until that much time has passed.
		/// </summary>
		public static void Run (float seconds, float frame = 0.02f)
		{
			int frames = (int)Math.Round (seconds / frame);
			for (int i = 0; i < frames; i++) Step (frame);
		}

		/// <summary>
		/// Destroys every object and resets time, input and the loaded level; PlayerPrefs stay.
		/// </summary>
		public static void Clear ()
		{
			foreach (GameObject go in objects.ToArray ()) DestroyNow (go);
			objects.Clear ();
			coroutines.Clear ();
			destroys.Clear ();
			Physics.contacts.Clear ();
			pendingLevel = null;
			Application.loadedLevel = 0;
			Time.Reset ();
			Animation.sampledAt = 0;
			Input.Reset (true);
		}

		static bool Live (MonoBehaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		static void Each (List<MonoBehaviour> all, string name)
		{
			foreach (MonoBehaviour b in all)
				if (b.started && b.enabled && Live (b)) Call (b, name);
		}

		static object Call (MonoBehaviour b, string name)
		{
			MethodInfo m = FindMethod (b.GetType (), name, false);
			return m == null ? null : m.Invoke (b, null);
		}

		/// <summary>
		/// Finds a script method by name, public or private, in the script's own classes; cached per type.
		/// </summary>
		internal static MethodInfo FindMethod (Type type, string name, bool withArgument)
		{
			string key = type.FullName + "." + name + withArgument;
			MethodInfo found;
			if (methods.TryGetValue (key, out found)) return found;
			for (Type t = type; found == null && t != typeof (MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int count = m.GetParameters ().Length;
					if (m.Name != name || count > 1) continue;
					if (found == null || count == (withArgument ? 1 : 0)) found = m;
				}
			}
			methods[key] = found;
			return found;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine (owner, routine, methodName);
			coroutines.Add (c);
			c.Advance ();
			return c;
		}

		// A null name stops them all.
		internal static void StopCoroutine (MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && (methodName == null || c.methodName == methodName)) c.done = true;
		}

		internal static void ScheduleDestroy (Object obj, float delay)
		{
			destroys.Add (new KeyValuePair<Object, double> (obj, Time.timeExact + delay));
		}

		static void EndFrame ()
		{
			List<KeyValuePair<Object, double>> due = destroys.FindAll (d => d.Value <= Time.timeExact + 1e-6);
			destroys.RemoveAll (d => d.Value <= Time.timeExact + 1e-6);
			foreach (KeyValuePair<Object, double> d in due) DestroyNow (d.Key);
			if (pendingLevel != null) {
				Application.loadedLevel = Array.IndexOf (Scenes, pendingLevel);
				pendingLevel = null;
				foreach (GameObject go in objects.ToArray ())
					if (go.transform.parent == null && !go.keep) DestroyNow (go);
			}
			Input.Reset ();
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.RemoveAll (x => ReferenceEquals (x, c));
				return;
			}
			foreach (Transform child in go.transform.children.ToArray ()) DestroyNow (child.gameObject);
			go.transform.Attach (null);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.RemoveAll (x => ReferenceEquals (x, go));
		}
	}
}
