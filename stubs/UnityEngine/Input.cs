// Stand-in for UnityEngine's input, screen, time, application and device services; the host sets what a device would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, E, Escape }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch> ();
		static readonly List<KeyCode> keys = new List<KeyCode> ();
		static readonly List<int> buttonsUp = new List<int> ();

		public static Vector3 acceleration;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
		public static bool GetMouseButtonUp (int button) { return buttonsUp.Contains (button); }

		/// <summary>
		/// Host: a finger for the next frame.
		/// </summary>
		public static void AddTouch (TouchPhase phase, Vector2 position) { touches.Add (new Touch { phase = phase, position = position }); }

		/// <summary>
		/// Host: a key pressed down in the next frame.
		/// </summary>
		public static void PressKey (KeyCode key) { keys.Add (key); }

		/// <summary>
		/// Host: a mouse button released in the next frame.
		/// </summary>
		public static void ReleaseMouseButton (int button) { buttonsUp.Add (button); }

		/// <summary>
		/// The end of a frame clears touches, keys and buttons; a cleared engine also levels the device.
		/// </summary>
		internal static void Reset (bool device = false)
		{
			if (device) acceleration = mousePosition = Vector3.zero;
			touches.Clear ();
			keys.Clear ();
			buttonsUp.Clear ();
		}
	}

	public enum ScreenOrientation { Unknown, AutoRotation }

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static ScreenOrientation orientation;
		public static bool autorotateToLandscapeRight, autorotateToLandscapeLeft, autorotateToPortrait, autorotateToPortraitUpsideDown;
	}

	public static class Time
	{
		static float mTimeScale = 1;
		internal static double timeExact, unscaledTime;

		public static float deltaTime { get; private set; }
		public static float time { get { return (float)timeExact; } }
		public static int frameCount { get; private set; }

		public static float timeScale { get { return mTimeScale; } set { mTimeScale = value; } }

		internal static void Advance (float frame)
		{
			frameCount++;
			deltaTime = frame * mTimeScale;
			timeExact += deltaTime;
			unscaledTime += frame;
		}

		internal static void Reset ()
		{
			mTimeScale = 1;
			deltaTime = 0;
			timeExact = unscaledTime = 0;
			frameCount = 0;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName
		{
			get { return loadedLevel >= 0 && loadedLevel < Engine.Scenes.Length ? Engine.Scenes[loadedLevel] : string.Empty; }
		}

		/// <summary>
		/// Loads at the end of the frame; the scene must be in the build's list.
		/// </summary>
		public static void LoadLevel (string name)
		{
			if (Array.IndexOf (Engine.Scenes, name) < 0)
				throw new ArgumentException ("Level '" + name + "' is not in the build's list of scenes");
			Engine.pendingLevel = name;
		}

		public static void LoadLevel (int index) { LoadLevel (Engine.Scenes[index]); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue)
		{
			object v;
			return prefs.TryGetValue (key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class QualitySettings
	{
		static int level;

		public static void SetQualityLevel (int index) { level = index; }
		public static int GetQualityLevel () { return level; }
	}

	/// <summary>
	/// A device stand-in: it only counts the vibrations.
	/// </summary>
	public static class Handheld
	{
		public static int vibrations;

		public static void Vibrate () { vibrations++; }
	}
}
