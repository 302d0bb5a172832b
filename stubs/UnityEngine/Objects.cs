// Stand-in for UnityEngine's objects and script lifecycle: Object, GameObject, Component, MonoBehaviour, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal static int nextId;
		internal int id = ++nextId;
		internal bool destroyed;
		string mName = string.Empty;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }

		public override bool Equals (object other) { return this == other as Object; }

		public override int GetHashCode () { return id; }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }

		public static void Destroy (Object obj, float t)
		{
			if ((object)obj != null) Engine.ScheduleDestroy (obj, t);
		}

		/// <summary>
		/// Clones a GameObject, or the GameObject of a component and returns the clone's matching component.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = source.Clone (null);
			clone.name = source.name + "(Clone)";
			// The clone is always activated here, even when the original is inactive, whereas
			// Unity's Instantiate keeps the original's active state.
			clone.SetActive (true);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (original is GameObject) return clone;
			return clone.components[source.components.IndexOf ((Component)original)];
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool keep;
		bool mActive = true;
		Transform mTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") {}

		public GameObject (string name)
		{
			this.name = name;
			mTransform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		GameObject (string name, bool bare)
		{
			this.name = name;
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return mActive; } }

		public bool activeInHierarchy
		{
			get { return mActive && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { mActive = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T) return (T)c;
			return null;
		}

		/// <summary>
		/// Calls the named method on every MonoBehaviour here; an IEnumerator result runs as a coroutine.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray ()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null) continue;
				MethodInfo m = Engine.FindMethod (b.GetType (), methodName, value != null);
				// A method that no behaviour declares is skipped silently in this stub, while
				// Unity's SendMessage logs a missing-receiver error by default.
				if (m == null) continue;
				object result = m.Invoke (b, m.GetParameters ().Length == 1 ? new object[] { value } : null);
				if (result is IEnumerator) b.StartCoroutine ((IEnumerator)result);
			}
		}

		/// <summary>
		/// A tag that is not defined finds nothing and gives null in this stub, unlike Unity, which
		/// throws for an undefined tag; FindGameObjectsWithTag likewise gives an empty array.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return mTransform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		internal GameObject Clone (Transform parent)
		{
			GameObject clone = new GameObject (name, true);
			clone.tag = tag;
			clone.layer = layer;
			clone.mActive = mActive;
			foreach (Component c in components)
				if (!c.destroyed) clone.components.Add (c.CloneFor (clone));
			clone.mTransform = clone.GetComponent<Transform> ();
			clone.mTransform.Attach (parent);
			foreach (Transform child in transform.children)
				child.gameObject.Clone (clone.mTransform);
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public bool CompareTag (string tag) { return gameObject.tag == tag; }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage (methodName, value); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }

		internal Component CloneFor (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			// A clone is another object: its own id, so its contacts and hash are its own.
			c.id = ++nextId;
			c.gameObject = owner;
			c.OnCloned ();
			return c;
		}

		/// <summary>
		/// Gives a shallow clone its own copy of the state that must not be shared.
		/// </summary>
		internal virtual void OnCloned () {}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine, null); }

		public Coroutine StartCoroutine (string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.FindMethod (GetType (), methodName, false).Invoke (this, null);
			return Engine.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (string methodName) { Engine.StopCoroutine (this, methodName); }

		public void StopAllCoroutines () { Engine.StopCoroutine (this, null); }

		public void Invoke (string methodName, float time) { Engine.StartCoroutine (this, InvokeAfter (methodName, time), null); }

		IEnumerator InvokeAfter (string methodName, float time)
		{
			yield return new WaitForSeconds (time);
			Engine.FindMethod (GetType (), methodName, false).Invoke (this, null);
		}

		internal override void OnCloned () { awoken = started = false; }
	}

	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly string methodName;
		readonly IEnumerator routine;
		internal bool done;
		Coroutine waitFor, waiter;
		double resumeAt;
		int lastFrame;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			this.owner = owner;
			this.routine = routine;
			this.methodName = methodName;
		}

		internal bool alive { get { return !done && owner && owner.gameObject.activeInHierarchy; } }

		internal bool ready
		{
			get {
				if (waitFor != null) return waitFor.done;
				// The rounding allowance shrinks with timeScale, so a paused game's tiny waits still last.
				return lastFrame < Time.frameCount && Time.timeExact + 1e-6 * Time.timeScale >= resumeAt;
			}
		}

		/// <summary>
		/// Runs to the next yield; a finished coroutine resumes the one waiting on it at once.
		/// </summary>
		internal void Advance ()
		{
			lastFrame = Time.frameCount;
			waitFor = null;
			resumeAt = 0;
			while (true) {
				if (!routine.MoveNext ()) {
					done = true;
					if (waiter != null && waiter.alive) waiter.Advance ();
					return;
				}
				object current = routine.Current;
				if (current is WaitForSeconds)
					resumeAt = Time.timeExact + ((WaitForSeconds)current).seconds;
				Coroutine nested = current as Coroutine;
				if (nested != null && nested.done) continue;
				if (nested != null) {
					waitFor = nested;
					nested.waiter = this;
				}
				return;
			}
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds no required component in this stub, unlike
		/// Unity, which adds the required components along with the one asked for.
		/// </summary>
		public RequireComponent (Type type) {}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) {}
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {}
}
