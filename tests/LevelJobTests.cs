/*
 * Each test builds a fresh scene, lays trigger-based level pieces along the z axis ahead of a
 * ball, moves the ball by velocity or by setting its position, and advances time with Engine.Run
 * or Engine.Step before checking components, PlayerPrefs and the loaded level. Ball and Level both
 * reset the scene, so every other object in a test has to be made after one of them. Trigger is
 * the shared builder for pads, pickups, doors and machines. Counters such as Handheld.vibrations
 * are read before an action and compared with the value afterwards, never with a fixed number.
 */
using UnityEngine;
using Xunit;

// Level jobs G2 to G6 of JOBS.md: each job's run, then the rules it rests on.
public class LevelJobTests
{
	/// <summary>
	/// Resets the scene before adding the camera and the player at the origin, so anything a test
	/// builds must come after this call; hp defaults to 100.
	/// </summary>
	static GameObject Ball (float hp = 100)
	{
		Scene.Reset ();
		Scene.MainCamera ();
		return Scene.Player (Vector3.zero, hp);
	}

	/// <summary>
	/// Builds a box 1 wide, 2 high and depth deep, centred at z on the ball's path, with an
	/// AudioSource for components that play sounds, and returns the added T.
	/// </summary>
	static T Trigger<T> (float z, float depth = 1) where T : MonoBehaviour, new()
	{
		GameObject go = Scene.Make (typeof (T).Name, new Vector3 (0, 0, z));
		go.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, depth);
		// A trigger lets the ball pass through and raises enter and exit events instead of a
		// collision.
		go.collider.isTrigger = true;
		go.AddComponent<AudioSource> ();
		return go.AddComponent<T> ();
	}


	// G2 Player state

	static SendMessage Pickup (string call, int value, float z)
	{
		// The DestroyBool pickup is expected to send CallFor with OptionForCall to the entering
		// Player and then destroy itself, which is what the Assert.False checks on pickups rely
		// on.
		SendMessage p = Trigger<SendMessage> (z);
		p.Tag = "Player";
		p.CallFor = call;
		p.OptionForCall = value;
		p.DestroyBool = true;
		return p;
	}

	[Fact]
	public void PickupsAndFallShowOnBallAndHud ()
	{
		GameObject ball = Ball (60);
		Stats stats = ball.GetComponent<Stats> ();
		ball.AddComponent<Respawn> ();
		// Two coin pickups share z 3, and all five lie within the 12 units the ball covers at 10
		// per second over 1.2 s.
		SendMessage[] pickups = { Pickup ("AddCoins", 1, 3), Pickup ("AddCoins", 1, 3), Pickup ("AddCoins", 1, 5), Pickup ("HPAdd", 20, 7), Pickup ("EnergyAdd", 50, 9) };
		Life_Energy bars = Scene.Make<Life_Energy> ();
		bars.Player = stats;
		bars.MaxLife = 100;
		bars.Speed = 10;
		bars.maxXLife = bars.maxXEnergy = 200;
		bars.LifeBar = Scene.Make ("Life");
		bars.EnergyBar = Scene.Make ("Energy");
		Timer timer = Scene.Add<Timer> (Scene.Make<UILabel> ().gameObject);
		timer.myLabel = timer.GetComponent<UILabel> ();
		// The ball passes within 3 of the magnet at (3, 0, 11), inside MinDist 4, and the test
		// expects the magnet gone afterwards.
		FollowPlayer magnet = Scene.Add<FollowPlayer> (Scene.Make ("Magnet"), new Vector3 (3, 0, 11));
		magnet.Player = ball.transform;
		magnet.MinDist = 4;
		int vibrations = Handheld.vibrations;

		ball.rigidbody.velocity = Vector3.forward * 10;
		Engine.Run (1.2f);
		// Stopping the ball and running 2 s more gives the pickups, the HUD bars easing at Speed
		// 10 and the timer time to settle.
		ball.rigidbody.velocity = Vector3.zero;
		Engine.Run (2f);
		Assert.All (pickups, p => Assert.False (p));
		Assert.False (magnet);
		// HP 80 is the starting 60 plus the HPAdd 20, and Energy 50 comes from the EnergyAdd
		// pickup.
		Assert.Equal ("0/3 80 50 1.5 00:16", string.Join (" ", stats.PointsLabel.text, stats.HP, stats.Energy, stats.EnergyBall.transform.localScale.x, timer.myLabel.text));
		// 160 is HP 80 of MaxLife 100 across maxXLife 200; the energy bar's 100 is half of
		// maxXEnergy 200 for Energy 50.
		Assert.Equal (160, bars.LifeBar.transform.localScale.x, 0);
		Assert.Equal (100, bars.EnergyBar.transform.localScale.x, 0);

		// A fast drop counts as a fall: Respawn returns the ball to z 12, where it stopped, HP
		// halves from 80 to 40 and the vibration count rises by one.
		ball.rigidbody.velocity = new Vector3 (0, -100, 0);
		Engine.Run (0.12f);
		Assert.Equal (new Vector3 (0, 0, 12), ball.transform.position);
		Assert.Equal (40, stats.HP);
		Assert.Equal (vibrations + 1, Handheld.vibrations);
	}

	/// <summary>
	/// Each row pairs a starting HP with the LifeColor index expected after one step; 81 still gets
	/// band 0 while 80 already gets band 1, and 60, 40 and 20 each land one band lower.
	/// </summary>
	[Theory]
	[InlineData (81, 0)]
	[InlineData (80, 1)]
	[InlineData (60, 2)]
	[InlineData (40, 3)]
	[InlineData (20, 4)]
	public void HpBandRecoloursTheBall (float hp, int band)
	{
		GameObject ball = Ball (hp);
		Engine.Step (0.02f);
		Assert.Equal (ball.GetComponent<Stats> ().LifeColor[band], ball.renderer.materials[1].color);
	}

	[Fact]
	public void DeadBallLosesOnce ()
	{
		// HP 1 with nothing else in the scene is expected to lose within 0.1 s.
		GameObject ball = Ball (1);
		GoogleAnalytics log = Scene.Make<GoogleAnalytics> ();
		Stats stats = ball.GetComponent<Stats> ();
		Engine.Run (0.1f);
		// A single logged screen shows the loss is reported once, although several frames pass
		// with the ball dead.
		Assert.Equal (new[] { "Level 0 Lose/End" }, log.screens);
		Assert.True (ball.GetComponent<Fail_Lose> ().Interface_Lose[0].activeSelf);
		Assert.False (ball.GetComponent<BallP> ().enabled || stats.EnergyBall.activeSelf);
		Assert.True (stats.deadEffect.isPlaying && stats.deadEffect.GetComponent<Destroy> ().enabled);
		Assert.Equal (stats.DeadColor[1], ball.renderer.materials[2].color);
	}

	/// <summary>
	/// Rows: HP 80 halves to 40 and shows the fallDown overlay; HP 1 halves to 0.5 and leaves the
	/// overlay sprite null. Neither row changes the vibration count, whatever Option_vibration
	/// holds.
	/// </summary>
	[Theory]
	[InlineData (80, 0, "fallDown")]
	[InlineData (1, 1, null)]
	public void FallHalvesHpDarkensAliveBallVibratesIfSet (float hp, int vibration, string overlay)
	{
		GameObject ball = Ball (hp);
		ball.AddComponent<Respawn> ();
		PlayerPrefs.SetInt ("Option_vibration", vibration);
		int vibrations = Handheld.vibrations;
		// Placing the ball at y -11 directly, with no velocity, is enough for a single step to
		// register the fall.
		ball.transform.position = new Vector3 (0, -11, 0);
		Engine.Step (0.02f);
		Assert.Equal (hp / 2, ball.GetComponent<Stats> ().HP);
		Assert.Equal (vibrations, Handheld.vibrations);
		Assert.Equal (overlay, GameObject.FindGameObjectWithTag ("Hit").GetComponent<HitDark> ().panel.spriteName);
	}

	// G3 Start and finish

	// Level_A_1 loaded; the finish pad at z 10 in its group in the level; a ball with 4 energy
	// collected and 100 saved; 40 s on the clock, stars above 20 and 38.
	static Finish Level (float hp)
	{
		// Loads Level_A_1 and steps once so its objects exist before the camera and ball are
		// added.
		Scene.Reset ();
		Application.LoadLevel ("Level_A_1");
		Engine.Step (0.02f);
		Camera cam = Scene.MainCamera ();
		cam.gameObject.AddComponent<SmoothLookAt> ();
		cam.gameObject.AddComponent<RotationObj> ().enabled = false;
		// TouchControll goes on the camera's parent, so the loaded scene must already give the
		// main camera a parent.
		cam.transform.parent.gameObject.AddComponent<TouchControll> ().FollowingObject = cam.gameObject;
		GameObject ball = Scene.Player (Vector3.zero, hp);
		ball.GetComponent<Stats> ().totalEnergy = 4;
		PlayerPrefs.SetInt ("EnergyCount", 100);
		GameManager pad = Trigger<GameManager> (10);
		// The pad sits under Level/Group, and the group carries the 1.5 s Win clip, after which
		// the finish test expects the pad inactive.
		pad.transform.parent = Scene.Make ("Group", Vector3.zero, Scene.Make ("Level").transform).transform;
		Scene.Animated (pad.transform.parent.gameObject, "Win", 1.5f);
		pad.Player = ball;
		pad.A_time = 5;
		Finish finish = pad.gameObject.AddComponent<Finish> ();
		finish.Player = ball;
		finish.Stars = new[] { Scene.Make<UISprite> (), Scene.Make<UISprite> (), Scene.Make<UISprite> () };
		finish.EnergyLabel = finish.time = Scene.Make<UILabel> ();
		finish.Btime = Scene.Make<UILabel> ();
		finish.timer = Scene.Add<Timer> (Scene.Make<UILabel> ().gameObject);
		finish.timer.myLabel = finish.timer.GetComponent<UILabel> ();
		// With 40 s on the clock, time left above Star2_time 38 earns three stars, above
		// Star1_time 20 two, and anything less one, as the rows of the time-left test show.
		finish.timer.myTimer = 40;
		finish.Star1_time = 20;
		finish.Star2_time = 38;
		finish.Interface_Game = new[] { Scene.Make ("Hud") };
		finish.Interface_Win = new[] { Scene.Make ("Win") };
		finish.Interface_Win[0].SetActive (false);
		return finish;
	}

	[Fact]
	public void BallGoesFromStartPadToFinishAndNextLevel ()
	{
		Finish finish = Level (50);
		GameObject ball = finish.Player;
		UILabel count = Scene.Make<UILabel> ();
		count.gameObject.AddComponent<EnergyCount> ();
		GameManager start = Trigger<GameManager> (-5);
		// IfStart makes this the start pad; it sits at z -5, behind the ball's start at 0.
		start.IfStart = true;
		start.Player = ball;
		Scene.Animated (start.gameObject, "Start", 1);
		NextBtn next = Scene.Make<NextBtn> ();
		next.LevelType = "A";

		ball.rigidbody.velocity = Vector3.forward * 10;
		// At 0.9 s the start pad still holds the ball kinematic at the origin despite its forward
		// velocity, inside the 1 s Start clip; by 2.1 s it is no longer kinematic.
		Engine.Run (0.9f);
		Assert.True (ball.rigidbody.isKinematic);
		Assert.Equal (Vector3.zero, ball.transform.position);
		Engine.Run (1.2f);
		Assert.False (ball.rigidbody.isKinematic || ball.GetComponent<BallP> ().enabled);
		Engine.Run (2f);
		// The finish pad at z 10 is expected to stop the ball between z 9.5 and 10.
		Assert.InRange (ball.transform.position.z, 9.5f, 10);
		Assert.Equal (new[] { "Star", "Star", null }, System.Array.ConvertAll (finish.Stars, s => s.spriteName));
		Assert.Equal (1, PlayerPrefs.GetInt ("Status_lvl1"));
		Assert.Equal ("149", count.text);
		Assert.True (finish.Interface_Win[0].activeSelf && !finish.Interface_Game[0].activeSelf);
		Assert.True (Camera.main.GetComponent<RotationObj> ().enabled);
		Engine.Run (3f);
		// Three more seconds cover the group's 1.5 s Win clip, after which the pad is no longer
		// active in the hierarchy.
		Assert.False (finish.gameObject.activeInHierarchy);

		// NextBtn with LevelType A moves from Level_A_1 to Level_A_2 one step after the click.
		next.SendMessage ("OnClick");
		Engine.Step (0.02f);
		Assert.Equal ("Level_A_2", Application.loadedLevelName);
	}

	/// <summary>
	/// Columns: time left, Stars_lvl1 saved before, stars earned, stars kept, best time saved
	/// before (0 for none) and the expected best-time label. 39 earns 3 and raises a saved 2; 30
	/// earns 2 but the saved 3 stays; 10 earns 1. A saved best of 99 is replaced, while 0.01 is
	/// kept, so its old label stays.
	/// </summary>
	[Theory]
	[InlineData (39, 2, 3, 3, 0, "00:00")]
	[InlineData (30, 3, 2, 3, 99, "00:00")]
	[InlineData (10, 0, 1, 1, 0.01f, "old")]
	public void TimeLeftGivesStarsBonusAndOnlyBetterRecords (float left, int saved, int stars, int kept, float best, string shown)
	{
		Finish finish = Level (50);
		if (saved > 0) PlayerPrefs.SetInt ("Stars_lvl1", saved);
		if (best > 0) {
			PlayerPrefs.SetFloat ("BestTimeFloat_Level_A_1", best);
			PlayerPrefs.SetString ("BestTime_Level_A_1", "old");
		}
		finish.ScorePlus = 5;
		// The clock is set after one startup step, and Start_Finish is called directly rather than
		// by the ball reaching the pad.
		Engine.Step (0.02f);
		finish.timer.myTimer = left;
		finish.Start_Finish ();
		Assert.Equal (stars, finish.Cur_StarCount);
		Assert.Equal (kept, PlayerPrefs.GetInt ("Stars_lvl1"));
		Assert.Equal (shown, finish.Btime.text);
		// For 39 s left and 3 stars: 100 + 12 + 30 + 7 (39 / 5 in integer division) + 10 + 5 gives
		// 164.
		Assert.Equal (100 + 12 + stars * 10 + (int)left / 5 + 10 + 5, PlayerPrefs.GetInt ("EnergyCount"));
	}

	[Fact]
	public void DeadBallDoesNotFinish ()
	{
		// At HP 0 the ball rolls at 10 for 3 s, past z 10, yet the pad must neither end nor save a
		// status.
		Finish finish = Level (0);
		finish.Player.rigidbody.velocity = Vector3.forward * 10;
		Engine.Run (3f);
		Assert.False (finish.GetComponent<GameManager> ().end);
		Assert.False (PlayerPrefs.HasKey ("Status_lvl1"));
	}

	/// <summary>
	/// Each row pairs a button with the time scale set before the click; 1e-8 is an almost paused
	/// game. After the click the scale must be back to 1 and the target loaded within 0.2 s.
	/// </summary>
	[Theory]
	[InlineData ("Next", 1, "Level_A_2")]
	[InlineData ("Restart", 1e-8f, "Level_A_1")]
	[InlineData ("MainMenu", 1e-8f, "MainMenu")]
	public void ButtonLoadsItsLevelAtFullSpeed (string button, float scale, string level)
	{
		Scene.Reset ();
		Application.LoadLevel ("Level_A_1");
		Engine.Step (0.02f);
		GameObject ui = Scene.Make ("UI Root");
		GameObject joystick = Scene.Make ("Joystick", Vector3.zero, ui.transform);
		// Nests the button five levels under UI Root, so the joystick is a sibling of the
		// outermost button, not of the one clicked; ui ends as the innermost object.
		for (int i = 0; i < 5; i++) ui = Scene.Make (button, Vector3.zero, ui.transform);
		if (button == "Next") ui.AddComponent<NextBtn> ().LevelType = "A";
		if (button == "Restart") ui.AddComponent<RestartBtn> ().Delay = 0.1f;
		if (button == "MainMenu") ui.AddComponent<MainMenuBtn> ();
		Engine.Step (0.02f);
		Time.timeScale = scale;
		ui.SendMessage ("OnClick");
		Engine.Run (0.2f);
		Assert.Equal (level, Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		// Only MainMenu leaves the joystick inactive.
		Assert.Equal (button != "MainMenu", joystick.activeSelf);
	}

	[Fact]
	public void PauseStopsTimeAndBallWhileOptionsStillSlide ()
	{
		GameObject ball = Ball ();
		// The pause disables block's collider and shows menu, and resume restores both.
		GameObject menu = Scene.Make ("Menu"), block = Scene.Make<BoxCollider> ().gameObject;
		menu.SetActive (false);
		PauseBtn pause = Scene.Make<PauseBtn> ();
		pause.Pause = true;
		pause.Player = ball.GetComponent<BallP> ();
		pause.Enabled_DisabledObj = new[] { menu };
		pause.CollidersDisabled = new[] { block };
		OptionsButton options = Scene.Make<OptionsButton> ();
		options.OptionPanel = Scene.Make ("Panel");
		Scene.Animated (options.OptionPanel, "OptionsPanel", 0.5f);
		options.MainBtnsPanel = Scene.Make ("Buttons");
		Scene.Animated (options.MainBtnsPanel, "MainButtons", 0.5f);
		options.Background = options.gameObject.AddComponent<UISprite> ();
		options.StatusColor = new[] { Color.white, Color.red };
		options.DisCol = new Collider[] { options.gameObject.AddComponent<BoxCollider> () };
		Engine.Step (0.02f);
		ball.rigidbody.velocity = Vector3.forward;

		// Pause is clicked before Options, so the 0.5 s options slides run with timeScale at 0;
		// the checks show the panel still animates and its collider returns within 0.4 s.
		pause.SendMessage ("OnClick");
		options.SendMessage ("OnClick");
		Engine.Run (0.3f);
		Assert.Equal (0, Time.timeScale, 6);
		Assert.Equal (Vector3.zero, ball.rigidbody.velocity);
		Assert.False (ball.GetComponent<BallP> ().enabled || block.collider.enabled || options.DisCol[0].enabled);
		Assert.True (menu.activeSelf && options.OptionPanel.animation.isPlaying);
		Engine.Run (0.1f);
		Assert.True (options.Set && options.DisCol[0].enabled);

		// With Pause false the same button resumes: one click, with no step, restores scale 1,
		// hides the menu and re-enables block and ball control.
		pause.Pause = false;
		pause.SendMessage ("OnClick");
		Assert.Equal (1, Time.timeScale);
		Assert.True (!menu.activeSelf && block.collider.enabled && ball.GetComponent<BallP> ().enabled);
	}

	// G4 Energy machine

	static EnergyMachine Machine (GameObject ball)
	{
		// The machine needs 40 energy, and its Reciver grows on y up to 4 as energy is taken, so
		// 20 taken shows as 2 and the full 40 as 4.
		EnergyMachine m = Trigger<EnergyMachine> (5);
		m.Player = ball;
		m.PlayerEnergySphere = Scene.Make ("Sphere");
		m.EnergyNeed = 40;
		m.Reciver = Scene.Make ("Reciver");
		m.ReciverScaleMax = 4;
		m.AxisReciverScale = "y";
		m.SpeedFill = 0.2f;
		m.WireLine = new[] { Scene.Make ("Wire"), Scene.Make ("Wire") };
		foreach (GameObject w in m.WireLine) w.AddComponent<MeshRenderer> ();
		m.WireOn = Color.blue;
		m.PlayerIn = new[] { Color.red, Color.gray };
		m.PlayerInObj = m.gameObject.AddComponent<MeshRenderer> ();
		return m;
	}

	// The ball steps out, holds this energy, and rolls into the machine.
	static void Visit (GameObject ball, int energy)
	{
		// One step at the origin takes the ball out of the trigger, so the move to z 5 counts as a
		// fresh entry; the tests allow 0.4 s for the transfer.
		ball.transform.position = Vector3.zero;
		ball.GetComponent<Stats> ().Energy = energy;
		Engine.Step (0.02f);
		ball.transform.position = new Vector3 (0, 0, 5);
		Engine.Run (0.4f);
	}

	static Arrow Arrow (Arrow next)
	{
		GameObject arrow = Scene.Make ("Arrow");
		// The child Model carries the idle Arrow clip plus ArrowShow and ArrowDone; a null next
		// ends the chain.
		Scene.Animated (Scene.Make ("Model", Vector3.zero, arrow.transform), "Arrow", 1).AddClip (Scene.Clip ("ArrowShow", 0.5f), "ArrowShow");
		arrow.transform.GetChild (0).animation.AddClip (Scene.Clip ("ArrowDone", 0.3f), "ArrowDone");
		arrow.AddComponent<Arrow> ().NextArrow = next ? next.gameObject : null;
		return arrow.GetComponent<Arrow> ();
	}

	[Fact]
	public void FullMachineOpensGateStartsWindMovesArrowOn ()
	{
		GameObject ball = Ball ();
		EnergyMachine machine = Machine (ball);
		DisableBlock block = Scene.Make<DisableBlock> ();
		block.Activation = machine.gameObject;
		GameObject gate = Scene.Make ("Gate"), bridge = Scene.Make ("Bridge");
		Scene.Animated (gate, "Open", 0.5f);
		gate.AddComponent<AudioSource> ();
		bridge.AddComponent<Rigidbody> ();
		bridge.AddComponent<AudioSource> ();
		block.AnimationGameObjects = new[] { gate };
		block.Bridge = new[] { bridge };
		block.BridgeOpenS = Scene.Sound ("Bridge", 1);
		Air air = Trigger<Air> (10);
		air.em = machine;
		air.turn = Scene.Make<Turns> ();
		air.turn.enabled = false;
		air.particles = air.gameObject.AddComponent<ParticleSystem> ();
		air.dir = Vector3.up;
		air.AddForceMin = air.AddForceMax = 100;
		Button3D button = Trigger<Button3D> (20);
		// second is built first so first can point to it; second starts inactive and waits for the
		// button, while first waits for the machine.
		Arrow second = Arrow (null), first = Arrow (second);
		second.gameObject.SetActive (false);
		second.Button = first.EnergyReciver = true;
		second.ButtonObj = button;
		first.EnergyObj = machine;

		// With no energy the machine shows PlayerIn[0] red and is not done; a second visit with
		// exactly 40 fills it.
		Visit (ball, 0);
		Assert.Equal (Color.red, machine.renderer.material.color);
		Assert.False (machine.Done);
		Visit (ball, 40);
		Assert.True (machine.isFull && block.Open && gate.animation.isPlaying);
		Assert.Equal (4, machine.Reciver.transform.localScale.y);
		Assert.All (machine.WireLine, w => Assert.Equal (Color.blue, w.renderer.material.color));
		Assert.True (air.turn.enabled && air.particles.isPlaying);
		Assert.True (first.transform.GetChild (0).animation.IsPlaying ("ArrowDone"));
		Assert.True (second.transform.GetChild (0).animation.IsPlaying ("ArrowShow"));
		// Half a second later the first arrow is gone, the bridge has BridgeOpenS, and the second
		// arrow has moved on to its idle clip.
		Engine.Run (0.5f);
		Assert.False (first);
		Assert.Equal (block.BridgeOpenS, bridge.audio.clip);
		Assert.True (second.transform.GetChild (0).animation.IsPlaying ("Arrow"));

		// At z 10 the ball is inside the Air trigger, which the full machine has switched on, and
		// the upward dir with force 100 gives it positive y velocity.
		ball.transform.position = Vector3.forward * 10;
		Engine.Run (0.1f);
		Assert.True (ball.rigidbody.velocity.y > 0);
		// Rolling onto the Button3D at z 20 completes the second arrow, which is then destroyed.
		ball.transform.position = new Vector3 (0, 0, 20);
		Engine.Run (0.4f);
		Assert.False (second);
	}

	/// <summary>
	/// Columns: energy on the first visit, energy on the second, and what the ball keeps. 20 then
	/// 30: the machine takes 20, then only the 20 still missing, leaving 10. 50 then 20: it takes
	/// 40 and is full, so it takes nothing on the second visit.
	/// </summary>
	[Theory]
	[InlineData (20, 30, 10)]
	[InlineData (50, 20, 20)]
	public void MachineTakesAllOrTheShortfallThenNoMore (int first, int second, int left)
	{
		GameObject ball = Ball ();
		EnergyMachine machine = Machine (ball);
		Visit (ball, first);
		// Scale is the energy taken divided by 10, capped by EnergyNeed 40 at ReciverScaleMax 4.
		Assert.Equal (System.Math.Min (first, 40) / 10f, machine.Reciver.transform.localScale.y);
		Visit (ball, second);
		Assert.True (machine.isFull);
		Assert.Equal (left, ball.GetComponent<Stats> ().Energy);
	}

	// G5 Paint and doors

	static Door Door (GameObject ball, string colour, float z)
	{
		// A trigger 4 deep; animOpen and animClose are 0.2 s clips played on the leaf's Animation.
		Door door = Trigger<Door> (z, 4);
		door.Player = ball;
		door.DoorColor = colour;
		door.animOBJ = Scene.Make ("Leaf");
		door.animOBJ.AddComponent<Animation> ();
		door.animOpen = Scene.Clip ("Open", 0.2f);
		door.animClose = Scene.Clip ("Close", 0.2f);
		door.AccessDenied = Scene.Sound ("Denied", 1);
		return door;
	}

	[Fact]
	public void PaintedBallPassesItsDoorOnly ()
	{
		GameObject ball = Ball ();
		// The blue door at 2.5 comes first, then the paint at 6, the red door at 12 and the gate
		// at 20, all met by a ball rolling at 10.
		Door blue = Door (ball, "blue", 2.5f), red = Door (ball, "red", 12);
		PaintColor paint = Trigger<PaintColor> (6);
		paint.Player = ball;
		paint.StringColor = "red";
		paint.PColor = Color.red;
		paint.Pivot = paint.gameObject;
		paint.AnimationPart = Scene.Make ("Spray");
		Scene.Animated (paint.AnimationPart, "Spray", 1);
		DoorOpen gate = Trigger<DoorOpen> (20);
		gate.Close = true;
		gate.OpenAnim = Scene.Animated (gate.gameObject, "GateOpen", 0.2f).clip;
		gate.CloseAnim = Scene.Clip ("GateClose", 0.2f);
		ball.rigidbody.velocity = Vector3.forward * 10;

		Engine.Run (0.3f);
		Assert.Equal (blue.AccessDenied, blue.audio.clip);
		// The unpainted ball gets AccessDenied at the blue door, whose open stays at 1, the value
		// it also returns to after closing.
		Assert.Equal (1, blue.open);
		Engine.Run (0.3f);
		// The spray holds the ball kinematic with control off for the 1 s clip, then releases it
		// painted red on materials[0].
		Assert.True (ball.rigidbody.isKinematic && !ball.GetComponent<BallP> ().enabled);
		Engine.Run (1.2f);
		Assert.Equal (Color.red, ball.renderer.materials[0].color);
		Assert.True (!ball.rigidbody.isKinematic && ball.GetComponent<BallP> ().enabled);
		Engine.Run (0.4f);
		// The red door lets the red ball through: open reads 0 while its leaf moves, and it closes
		// behind the ball.
		Assert.True (red.open == 0 && red.animOBJ.animation.isPlaying);
		Engine.Run (0.6f);
		Assert.Equal (red.animClose, red.animOBJ.animation.clip);
		Assert.Equal (1, red.open);
		Engine.Run (0.3f);
		// With Close set, the gate opens for the ball and then plays CloseAnim.
		Assert.True (gate.Open);
		Engine.Run (0.3f);
		Assert.Equal (gate.CloseAnim, gate.animation.clip);
	}

	[Fact]
	public void DoorLeftWhileOpeningClosesOnceOpen ()
	{
		GameObject ball = Ball ();
		Door door = Door (ball, null, 5);
		// The ball is inside the door for a single 0.02 s step; the door still finishes its 0.2 s
		// open clip and then closes, ending on animClose with open back at 1.
		Engine.Step (0.02f);
		ball.transform.position = new Vector3 (0, 0, 5);
		Engine.Step (0.02f);
		ball.transform.position = Vector3.zero;
		Engine.Run (0.5f);
		Assert.Equal (door.animClose, door.animOBJ.animation.clip);
		Assert.Equal (1, door.open);
	}

	// G6 Carrying

	static GameObject Box (GameObject ball, GameObject button, float z)
	{
		GameObject box = Scene.Make ("Box", new Vector3 (0, 0, z), null, "BoxEnergy");
		box.AddComponent<BoxCollider> ();
		box.AddComponent<Rigidbody> ();
		// GrabObject starts disabled; once the box is taken it keeps the box at the ball plus
		// offset up 1, as the (0, 1, z) positions in the carry test show.
		GrabObject follow = box.AddComponent<GrabObject> ();
		follow.objectToFollow = ball.transform;
		follow.offset = Vector3.up;
		follow.enabled = false;
		// The child trigger, 3 on each side, is where GrabControl notices the ball and shows
		// TakeBtn.
		GameObject grab = Scene.Make ("Trigger", box.transform.position, box.transform);
		grab.AddComponent<BoxCollider> ().size = new Vector3 (3, 3, 3);
		grab.collider.isTrigger = true;
		grab.AddComponent<GrabControl> ().TakeBtn = button;
		return box;
	}

	// The take button, and the platform at z 10 with two doors and a wire.
	static PlatformTrigger Platform (GameObject ball, out GameObject button)
	{
		// The take button starts hidden, with a UILabel child whose text switches between Take and
		// Put.
		button = Scene.Make ("TakeBtn");
		Scene.Make ("Label", Vector3.zero, button.transform).AddComponent<UILabel> ();
		button.SetActive (false);
		PlatformTrigger platform = Trigger<PlatformTrigger> (10);
		platform.ButtonTake = button;
		platform.wire = Scene.Make ("Wire");
		platform.wire.AddComponent<MeshRenderer> ().materials = Scene.Materials (2);
		platform.WireOn = Color.blue;
		// Both doors get an empty colour and sit at z 50 and 60, far beyond the ball, so only the
		// platform can open them.
		platform.Doors = new[] { Door (ball, "", 50).gameObject, Door (ball, "", 60).gameObject };
		return platform;
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void BallCarriesBoxOntoPlatformWhichOpensDoors (bool key)
	{
		GameObject ball = Ball (), button;
		PlatformTrigger platform = Platform (ball, out button);
		GameObject box = Box (ball, button, 3);
		UILabel label = button.transform.GetChild (0).GetComponent<UILabel> ();
		// press is either the E key or a Press message to the box's grab trigger, so the two rows
		// cover the same flow by both inputs.
		System.Action press = () => { if (key) Input.PressKey (KeyCode.E); else box.transform.GetChild (0).SendMessage ("Press"); };
		// z 1 brings the ball close enough to the box at z 3 for its grab trigger to show the
		// button.
		ball.transform.position = new Vector3 (0, 0, 1);
		Engine.Step (0.02f);
		Assert.True (button.activeSelf);
		press ();
		Engine.Run (0.4f);
		Assert.Equal ("Put", label.text);
		Assert.Equal (new Vector3 (0, 1, 1), box.transform.position);

		ball.transform.position = new Vector3 (0, 0, 10);
		Engine.Run (0.2f);
		Assert.Equal (new Vector3 (0, 1, 10), box.transform.position);
		Assert.Equal (platform.WireOff, platform.wire.renderer.sharedMaterials[1].color);
		// Putting the box down on the platform drops it to (0, 0, 10), makes it kinematic, removes
		// its trigger child, hides the button, turns the wire's second material blue and starts
		// both doors.
		press ();
		Engine.Run (0.6f);
		Assert.Equal ("Take", label.text);
		Assert.Equal (new Vector3 (0, 0, 10), box.transform.position);
		Assert.True (box.rigidbody.isKinematic && box.transform.childCount == 0 && !button.activeSelf);
		Assert.Equal (Color.blue, platform.wire.renderer.sharedMaterials[1].color);
		Assert.All (platform.Doors, d => Assert.True (d.GetComponent<Door> ().animOBJ.animation.isPlaying));
	}

	[Fact]
	public void PlatformTakesOnlyTheFirstBoxSetDown ()
	{
		GameObject ball = Ball (), button;
		Platform (ball, out button);
		// Both boxes lie inside the platform trigger at z 10, which is 1 deep and so spans 9.5 to
		// 10.5; only one may end kinematic.
		GameObject[] boxes = { Box (ball, button, 9.5f), Box (ball, button, 10.5f) };
		Engine.Run (0.6f);
		Assert.Single (boxes, b => b.rigidbody.isKinematic);
	}
}
