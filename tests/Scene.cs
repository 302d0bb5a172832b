using UnityEngine;

// The engine's state is static, so tests run one at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Builds what a scene would hold, with only the objects and fields that the scripts read.
/// </summary>
static class Scene
{
	/// <summary>
	/// A fresh engine and empty PlayerPrefs, with the build's scenes in order.
	/// </summary>
	public static void Reset (params string[] scenes)
	{
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		Engine.Scenes = scenes.Length > 0 ? scenes : new[] { "MainMenu", "Level_A_1", "Level_A_2" };
	}

	public static GameObject Make (string name, Vector3 position = default (Vector3), Transform parent = null, string tag = null)
	{
		GameObject go = new GameObject (name);
		if (tag != null) go.tag = tag;
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	/// <summary>
	/// A new object holding the component, named after it unless a name is given.
	/// </summary>
	public static T Make<T> (string name = null) where T : Component, new() { return Make (name ?? typeof (T).Name).AddComponent<T> (); }

	/// <summary>
	/// Sets a script's field by name, public or private, as the inspector would.
	/// </summary>
	public static void Set (object o, string field, object value)
	{
		System.Reflection.FieldInfo f = o.GetType ().GetField (field, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		f.SetValue (o, f.FieldType.IsEnum ? System.Enum.ToObject (f.FieldType, value) : value);
	}

	public static T Add<T> (GameObject go, Vector3 position = default (Vector3), string tag = null) where T : Component, new()
	{
		go.transform.position = position;
		if (tag != null) go.tag = tag;
		return go.AddComponent<T> ();
	}

	public static AnimationClip Clip (string name, float length) { return new AnimationClip { name = name, length = length }; }

	public static AudioClip Sound (string name, float length) { return new AudioClip { name = name, length = length }; }

	public static Animation Animated (GameObject go, string name, float length)
	{
		Animation a = go.GetComponent<Animation> () ?? go.AddComponent<Animation> ();
		a.clip = Clip (name, length);
		a.AddClip (a.clip, name);
		return a;
	}

	public static Material[] Materials (int count)
	{
		Material[] mats = new Material[count];
		for (int i = 0; i < count; i++) mats[i] = new Material ();
		return mats;
	}

	/// <summary>
	/// The main camera under a pivot, as the levels hold it.
	/// </summary>
	public static Camera MainCamera ()
	{
		GameObject rig = Make ("CameraRig");
		GameObject cam = Make ("Main Camera", new Vector3 (0, 5, -10), rig.transform, "MainCamera");
		return cam.AddComponent<Camera> ();
	}

	/// <summary>
	/// The player's ball with its stats, controls, skin and lose screen, and the HUD's hit overlay.
	/// </summary>
	public static GameObject Player (Vector3 position = default (Vector3), float hp = 100)
	{
		GameObject ball = Make ("Player", position, null, "Player");
		ball.AddComponent<SphereCollider> ();
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<MeshFilter> ();
		ball.AddComponent<MeshRenderer> ();
		ball.AddComponent<SetColor> ().Part = "Mesh";
		SetMeshPlayer skin = ball.AddComponent<SetMeshPlayer> ();
		skin.Meshes = new[] { new Mesh () };
		skin.mat = new[] { new MaterialsMeshs { mats = Materials (3), id_color = 2, id_paint = 0, id_hp = 1 } };
		Stats stats = ball.AddComponent<Stats> ();
		stats.HP = hp;
		stats.EnergyMax = 100;
		stats.LifeColor = new[] { Color.white, Color.gray, Color.blue, Color.red, Color.black, new Color (0, 0, 0, 0) };
		stats.DeadColor = new[] { Color.black, Color.black };
		stats.EnergyBall = Make ("EnergyBall", position, ball.transform);
		stats.PointsLabel = Make ("Points").AddComponent<UILabel> ();
		stats.AnimationCoin = Make ("Coin");
		Animated (stats.AnimationCoin, "Coin", 0.2f);
		stats.deadEffect = Make ("DeadEffect").AddComponent<ParticleSystem> ();
		stats.deadEffect.gameObject.AddComponent<Destroy> ().enabled = false;
		ball.AddComponent<BallP> ();
		ball.AddComponent<SetOptions> ();
		Fail_Lose fail = ball.AddComponent<Fail_Lose> ();
		fail.Interface_Game = new GameObject[0];
		fail.Interface_Lose = new[] { Make ("LoseScreen") };
		fail.Interface_Lose[0].SetActive (false);
		ball.AddComponent<AudioSource> ();
		Make ("Energy", position, ball.transform).AddComponent<AudioSource> ();

		GameObject hit = Make ("HUD", Vector3.zero, null, "Hit");
		HitDark dark = hit.AddComponent<HitDark> ();
		dark.EnergySphere = stats.EnergyBall.AddComponent<MeshRenderer> ();
		Make ("Overlay", Vector3.zero, Make ("Darkness", Vector3.zero, hit.transform).transform).AddComponent<UISprite> ();
		return ball;
	}
}
