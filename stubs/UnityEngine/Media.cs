// Stand-in for UnityEngine's rendering, animation, audio, particles and camera: state kept, nothing drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object {}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color> { { "_Color", Color.white } };
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2> ();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public Texture mainTexture;

		public Material () {}

		public Material (Material source)
		{
			colors = new Dictionary<string, Color> (source.colors);
			scales = new Dictionary<string, Vector2> (source.scales);
			offsets = new Dictionary<string, Vector2> (source.offsets);
			mainTexture = source.mainTexture;
		}

		public Color color { get { return GetColor ("_Color"); } set { SetColor ("_Color", value); } }

		public void SetColor (string propertyName, Color color) { colors[propertyName] = color; }

		public Color GetColor (string propertyName)
		{
			Color c;
			return colors.TryGetValue (propertyName, out c) ? c : new Color (0, 0, 0, 0);
		}

		public void SetTextureScale (string propertyName, Vector2 scale) { scales[propertyName] = scale; }
		public void SetTextureOffset (string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset (string propertyName)
		{
			Vector2 v;
			return offsets.TryGetValue (propertyName, out v) ? v : Vector2.zero;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mMaterials = { new Material () };

		/// <summary>
		/// Returns the renderer's own array element with no copy, and materials and sharedMaterials
		/// are the same array; in Unity, reading material or materials first gives the renderer its
		/// own copies.
		/// </summary>
		public Material material { get { return mMaterials[0]; } set { mMaterials[0] = value; } }
		public Material[] materials { get { return mMaterials; } set { mMaterials = value; } }
		public Material[] sharedMaterials { get { return mMaterials; } set { mMaterials = value; } }

		// An instantiated renderer has materials of its own.
		internal override void OnCloned () { mMaterials = Array.ConvertAll (mMaterials, m => new Material (m)); }
	}

	public class MeshRenderer : Renderer {}

	public class LineRenderer : Renderer
	{
		readonly Dictionary<int, Vector3> points = new Dictionary<int, Vector3> ();

		public void SetPosition (int index, Vector3 position) { points[index] = position; }

		public Vector3 GetPosition (int index)
		{
			Vector3 p;
			return points.TryGetValue (index, out p) ? p : Vector3.zero;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		Mesh ownMesh;

		// The first read of mesh gives the filter its own copy of a shared mesh.
		public Mesh mesh
		{
			get {
				if ((object)sharedMesh != null && sharedMesh != ownMesh)
					sharedMesh = ownMesh = new Mesh { vertices = (Vector3[])sharedMesh.vertices.Clone (), colors = (Color[])sharedMesh.colors.Clone () };
				return sharedMesh;
			}
		}
	}

	/// <summary>
	/// A blank clip: only a name and a length.
	/// </summary>
	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		public float speed = 1;
		public float time;

		public float length { get { return clip.length; } }
	}

	/// <summary>
	/// Plays a state for its length divided by its speed, in scaled time. Like Unity's animation
	/// update, which runs after the coroutines, isPlaying is sampled once a frame: Update and
	/// coroutines see the state of the frame before.
	/// </summary>
	public class Animation : Behaviour
	{
		internal static double sampledAt;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		AnimationState playing;
		string playingName;
		double playedAt;

		public AnimationClip clip;

		public AnimationState this[string name]
		{
			get { AnimationState s; return states.TryGetValue (name, out s) ? s : null; }
		}

		public void AddClip (AnimationClip clip, string newName)
		{
			states[newName] = new AnimationState { clip = clip };
		}

		public AnimationClip GetClip (string name)
		{
			AnimationState s = this[name];
			return s == null ? null : s.clip;
		}

		public void Play ()
		{
			if (clip == null) return;
			if (this[clip.name] == null || this[clip.name].clip != clip) AddClip (clip, clip.name);
			Play (clip.name);
		}

		public void Play (string animation)
		{
			AnimationState s = this[animation];
			// An unknown name is ignored and nothing is returned, whereas Unity's Play returns
			// false when it cannot play.
			if (s == null) return;
			playing = s;
			playingName = animation;
			playedAt = Time.timeExact;
		}

		public bool isPlaying
		{
			get {
				if (playing == null || playing.speed == 0) return false;
				float left = playing.speed > 0 ? playing.length - playing.time : playing.time;
				return sampledAt - playedAt < left / Math.Abs (playing.speed) - 1e-6 * Time.timeScale;
			}
		}

		public bool IsPlaying (string name) { return isPlaying && playingName == name; }

		internal override void OnCloned ()
		{
			states = new Dictionary<string, AnimationState> (states);
			playing = null;
		}
	}

	/// <summary>
	/// A blank clip: only a name and a length.
	/// </summary>
	public class AudioClip : Object
	{
		public float length;
	}

	public enum AudioRolloffMode { Logarithmic }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// Plays its clip for the clip's length in unscaled time, unless it loops.
	/// </summary>
	public class AudioSource : Behaviour
	{
		AudioClip mClip;
		bool playing;
		double playedAt;
		float offset;

		public float volume = 1;
		public bool loop;
		/// <summary>
		/// Only stored: nothing here starts a source on Awake, unlike Unity, which plays the
		/// assigned clip when a source with playOnAwake awakes.
		/// </summary>
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public float minDistance = 1;

		public AudioClip clip
		{
			get { return mClip; }
			set { mClip = value; playing = false; offset = 0; }
		}

		public void Play ()
		{
			if (time >= (mClip != null ? mClip.length : 0)) offset = 0;
			playing = true;
			playedAt = Time.unscaledTime;
		}

		public void Stop () { playing = false; offset = 0; }

		public void Pause ()
		{
			offset = time;
			playing = false;
		}

		float elapsed { get { return offset + (playing ? (float)(Time.unscaledTime - playedAt) : 0); } }

		public bool isPlaying { get { return playing && mClip != null && (loop || elapsed < mClip.length); } }

		public float time
		{
			get {
				if (mClip == null || mClip.length <= 0) return 0;
				return loop ? elapsed % mClip.length : Math.Min (elapsed, mClip.length);
			}
		}
	}

	public class ParticleSystem : Component
	{
		public float emissionRate = 10;
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	/// <summary>
	/// A pinhole camera looking down its forward axis, with the aspect of the Screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;
		public Rect rect = new Rect (0, 0, 1, 1);

		public static Camera main
		{
			get {
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy) {
						Camera c = go.GetComponent<Camera> ();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}

		float tanHalf { get { return (float)Math.Tan (fieldOfView * Math.PI / 360); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 position)
		{
			// The rect viewport is ignored, so screen points always span the full Screen, unlike
			// Unity, which maps them through the camera's rect.
			float x = (position.x / Screen.width * 2 - 1) * tanHalf * aspect;
			float y = (position.y / Screen.height * 2 - 1) * tanHalf;
			return new Ray (transform.position, transform.rotation * new Vector3 (x, y, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 p = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float x = (p.x / (p.z * tanHalf * aspect) + 1) / 2 * Screen.width;
			float y = (p.y / (p.z * tanHalf) + 1) / 2 * Screen.height;
			return new Vector3 (x, y, p.z);
		}
	}
}
