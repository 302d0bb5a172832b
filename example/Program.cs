/*
 * Builds one level in code from the game's components, runs it in 0.02 s engine frames with the
 * device held tilted, and prints the resulting state. The small helpers make objects at (0, 0, z),
 * cube triggers carrying a component, blank animation and sound clips, and configured pickups;
 * Main links the components to each other through their public fields. Along z the ball and start
 * pad sit at 0, the coins at 4 and 7, the energy pickup at 10, the machine at 15 with its wire at
 * 17, and the finish pad at 24. Every object is built between one zero-length frame and the first
 * timed one, so that timed frame's Step awakes and starts every script together.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part: builds level Level_A_1 from the game's own components, tilts the device so the
/// ball rolls over the pickups, through the energy machine and onto the finish pad, and prints the result.
/// </summary>
public static class Program
{
	/// <summary>
	/// The parent is set first and the world position second, so a child made with a parent still
	/// lands at (0, 0, z) in world space; with the default null parent the object is a scene root.
	/// </summary>
	static GameObject Make (string name, float z = 0, Transform parent = null)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.position = new Vector3 (0, 0, z);
		return go;
	}

	/// <summary>
	/// Returns the added T, not the object; the trigger is a cube of edge size around the object,
	/// so size 2 gives a 2 by 2 by 2 box centred on (0, 0, z).
	/// </summary>
	static T Trigger<T> (string name, float z, float size) where T : Component, new()
	{
		GameObject go = Make (name, z);
		BoxCollider box = go.AddComponent<BoxCollider> ();
		box.isTrigger = true;
		box.size = new Vector3 (size, size, size);
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// Only the default clip is set, and no state is added; Animation.Play () with no name
	/// registers the clip under its name, while Play (name) before that finds no state and does
	/// nothing.
	/// </summary>
	static Animation Animated (GameObject go, string clip, float length)
	{
		Animation animation = go.AddComponent<Animation> ();
		animation.clip = new AnimationClip { name = clip, length = length };
		return animation;
	}

	/// <summary>
	/// Every sound lasts 0.5 s, so an AudioSource playing one reports isPlaying for half a second
	/// of unscaled time.
	/// </summary>
	static AudioClip Sound (string name) { return new AudioClip { name = name, length = 0.5f }; }

	static SendMessage Pickup (string name, float z, string call, int option)
	{
		SendMessage pickup = Trigger<SendMessage> (name, z, 1);
		pickup.Tag = "Player";
		pickup.CallFor = call;
		pickup.OptionForCall = option;
		pickup.DestroyBool = true;
		pickup.AudioFX = Sound (name);
		return pickup;
	}

	public static void Main ()
	{
		// Scenes lists the build order, so Level_A_1 is index 1; Unity applies LoadLevel at the
		// end of the frame, and the zero-length Step gives that end before any object exists, so
		// the switch removes none of the objects built below.
		Engine.Scenes = new[] { "MainMenu", "Level_A_1" };
		Application.LoadLevel ("Level_A_1");
		Engine.Step (0);

		// The ball, with its skin, colours, stats, controls and lose screen.
		GameObject ball = Make ("Player");
		// The pickups' Tag fields below are set to this same string.
		ball.tag = "Player";
		ball.AddComponent<SphereCollider> ();
		ball.AddComponent<Rigidbody> ();
		ball.AddComponent<MeshFilter> ();
		ball.AddComponent<MeshRenderer> ();
		SetMeshPlayer skin = ball.AddComponent<SetMeshPlayer> ();
		skin.Meshes = new[] { new Mesh () };
		skin.mat = new[] { new MaterialsMeshs { mats = new[] { new Material (), new Material (), new Material () }, id_color = 2, id_paint = 0, id_hp = 1 } };
		ball.AddComponent<SetColor> ().Part = "Mesh";
		Stats stats = ball.AddComponent<Stats> ();
		stats.HP = 100;
		stats.EnergyMax = 100;
		stats.LifeColor = new[] { Color.white, Color.gray, Color.blue, Color.red, Color.black, Color.black };
		stats.DeadColor = new[] { Color.black, Color.black };
		stats.PointsLabel = Make ("Coins").AddComponent<UILabel> ();
		stats.AnimationCoin = Make ("CoinIcon");
		Animated (stats.AnimationCoin, "Coin", 0.2f);
		ball.AddComponent<BallP> ();
		ball.AddComponent<SetOptions> ();
		ball.AddComponent<Respawn> ();
		Fail_Lose fail = ball.AddComponent<Fail_Lose> ();
		fail.Interface_Game = new GameObject[0];
		fail.Interface_Lose = new GameObject[0];
		ball.AddComponent<AudioSource> ();
		Make ("Energy", 0, ball.transform).AddComponent<AudioSource> ();
		stats.EnergyBall = Make ("EnergyBall", 0, ball.transform);
		// The renderer must exist before HitDark below reads EnergyBall.renderer for its
		// EnergySphere.
		stats.EnergyBall.AddComponent<MeshRenderer> ();

		// The camera rig follows the ball; the camera looks at it.
		GameObject rig = Make ("CameraRig");
		rig.AddComponent<TouchControll> ().FollowingObject = ball;
		rig.GetComponent<TouchControll> ().speed = 5;
		GameObject cam = Make ("Main Camera", 0, rig.transform);
		// Camera.main returns only an active object tagged MainCamera with an enabled Camera, so
		// this tag is what makes it the main camera.
		cam.tag = "MainCamera";
		// Local to the rig: 5 units up and 10 behind it along z.
		cam.transform.localPosition = new Vector3 (0, 5, -10);
		cam.AddComponent<Camera> ();
		cam.AddComponent<SmoothLookAt> ().target = ball.transform;
		// Disabled before the first frame, so the engine's Step runs its Awake but never its Start
		// or any update while it stays disabled.
		cam.AddComponent<RotationObj> ().enabled = false;

		// The HUD: timer, bars and the hit overlay.
		GameObject hud = Make ("HUD");
		hud.tag = "Hit";
		Timer timer = hud.AddComponent<Timer> ();
		hud.AddComponent<UILabel> ();
		timer.myTimer = 60;
		timer.myLabel = Make ("TimerLabel").AddComponent<UILabel> ();
		Life_Energy bars = hud.AddComponent<Life_Energy> ();
		bars.Player = stats;
		bars.MaxLife = 100;
		// Chained assignment: both maxima get 200.
		bars.maxXLife = bars.maxXEnergy = 200;
		bars.LifeBar = Make ("LifeBar");
		bars.EnergyBar = Make ("EnergyBar");
		bars.Speed = 1;
		hud.AddComponent<HitDark> ().EnergySphere = stats.EnergyBall.renderer;
		// The overlay sits two levels under the HUD, inside a Darkness child.
		Make ("Overlay", 0, Make ("Darkness", 0, hud.transform).transform).AddComponent<UISprite> ();

		// Along the path: two coins, an energy pickup and an energy machine that needs 10.
		Pickup ("Coin1", 4, "AddCoins", 1);
		Pickup ("Coin2", 7, "AddCoins", 1);
		// The option of 10 equals the EnergyNeed of 10 that the machine is given below.
		Pickup ("EnergyPickup", 10, "EnergyAdd", 10);
		// Size 2 gives a 2-unit cube at z = 15, between the energy pickup at 10 and the finish pad
		// at 24.
		EnergyMachine machine = Trigger<EnergyMachine> ("EnergyMachine", 15, 2);
		machine.gameObject.AddComponent<AudioSource> ();
		machine.Player = ball;
		machine.PlayerEnergySphere = stats.EnergyBall;
		machine.EnergyNeed = 10;
		machine.Reciver = Make ("Receiver", 15);
		machine.ReciverScaleMax = 3;
		machine.AxisReciverScale = "y";
		machine.SpeedFill = 0.5f;
		machine.WireLine = new[] { Make ("Wire", 17) };
		machine.WireLine[0].AddComponent<MeshRenderer> ();
		machine.WireOn = Color.blue;
		machine.WireOff = Color.gray;
		machine.PlayerIn = new[] { Color.blue, Color.gray };
		machine.PlayerInObj = Make ("MachineLight", 15).AddComponent<MeshRenderer> ();
		machine.ChargeSound = Sound ("Charge");
		machine.DoneSound = Sound ("Done");

		// The start pad holds the ball for its animation.
		GameManager start = Make ("StartPad").AddComponent<GameManager> ();
		// Made at z = 0, the same place the ball starts.
		start.IfStart = true;
		start.Player = ball;
		start.StartS = Sound ("Start");
		Animated (start.gameObject, "StartPad", 1);
		start.gameObject.AddComponent<AudioSource> ();

		// The finish pad, inside an animated parent and a grandparent.
		GameObject finishParent = Make ("FinishPlatform", 24, Make ("Finish").transform);
		Animated (finishParent, "FinishUp", 1.5f);
		// Trigger makes the pad a scene root at z = 24; the next line moves it under the animated
		// platform, which also sits at 24.
		GameManager end = Trigger<GameManager> ("FinishPad", 24, 2);
		end.transform.parent = finishParent.transform;
		end.gameObject.AddComponent<AudioSource> ();
		end.Player = ball;
		end.WinS = Sound ("Win");
		end.A_time = 5;
		Finish finish = end.gameObject.AddComponent<Finish> ();
		finish.Player = ball;
		finish.timer = timer;
		finish.Star1_time = 20;
		finish.Star2_time = 40;
		finish.Stars = new[] { Make ("Star1").AddComponent<UISprite> (), Make ("Star2").AddComponent<UISprite> (), Make ("Star3").AddComponent<UISprite> () };
		finish.EnergyLabel = Make ("EnergyLabel").AddComponent<UILabel> ();
		finish.time = Make ("TimeLabel").AddComponent<UILabel> ();
		finish.Btime = Make ("BestTimeLabel").AddComponent<UILabel> ();
		finish.Interface_Game = new[] { hud };
		finish.Interface_Win = new[] { Make ("WinScreen") };
		// Must start inactive: the loop below stops as soon as this screen becomes active.
		finish.Interface_Win[0].SetActive (false);

		// The device is tilted forward; the ball rolls until the win screen shows.
		Input.acceleration = new Vector3 (0, 0.6f, 0);
		// At most 3000 frames of 0.02 s, which is 60 simulated seconds, the same as myTimer; the
		// loop ends earlier once the win screen is active.
		for (int frame = 0; frame < 3000 && !finish.Interface_Win[0].activeSelf; frame++)
			Engine.Step (0.02f);

		Console.WriteLine ("Coins: " + stats.points);
		Console.WriteLine ("Energy given to the machine: " + machine.TempEnergy + " of " + machine.EnergyNeed + ", full: " + machine.isFull);
		Console.WriteLine ("HP: " + stats.HP);
		Console.WriteLine ("Time taken: " + timer.time_);
		Console.WriteLine ("Stars: " + finish.Cur_StarCount);
		Console.WriteLine ("Energy bonus: " + finish.EnergyBonus);
		// PlayerPrefs.GetInt gives 0 for a key that was never saved.
		Console.WriteLine ("Saved EnergyCount: " + PlayerPrefs.GetInt ("EnergyCount"));
		Console.WriteLine ("Saved Status_lvl1: " + PlayerPrefs.GetInt ("Status_lvl1"));
		Console.WriteLine ("Saved Stars_lvl1: " + PlayerPrefs.GetInt ("Stars_lvl1"));
	}
}
