using UnityEngine;
using Xunit;

// The level jobs G2 to G6 of JOBS.md: each job's run, then the rules it rests on.
public class LevelJobTests
{
	static GameObject Ball (float hp = 100)
	{
		Scene.Reset ();
		Scene.MainCamera ();
		return Scene.Player (Vector3.zero, hp);
	}

	static T Trigger<T> (float x, float z, float depth = 1) where T : MonoBehaviour, new()
	{
		GameObject go = Scene.Make (typeof (T).Name, new Vector3 (x, 0, z));
		go.AddComponent<BoxCollider> ().size = new Vector3 (1, 2, depth);
		go.collider.isTrigger = true;
		go.AddComponent<AudioSource> ();
		return go.AddComponent<T> ();
	}

	static UILabel Label () { return Scene.Make ("Label").AddComponent<UILabel> (); }

	// G2 Player state

	static SendMessage Pickup (string call, int value, float x, float z)
	{
		SendMessage p = Trigger<SendMessage> (x, z);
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
		SendMessage[] pickups = { Pickup ("AddCoins", 1, -0.5f, 3), Pickup ("AddCoins", 1, 0.5f, 3), Pickup ("AddCoins", 1, 0, 5), Pickup ("HPAdd", 20, 0, 7), Pickup ("EnergyAdd", 50, 0, 9) };
		Life_Energy bars = Scene.Add<Life_Energy> (Scene.Make ("Bars"));
		bars.Player = stats;
		bars.MaxLife = 100;
		bars.Speed = 1;
		bars.maxXLife = bars.maxXEnergy = 200;
		bars.LifeBar = Scene.Make ("Life");
		bars.EnergyBar = Scene.Make ("Energy");
		Timer timer = Scene.Add<Timer> (Label ().gameObject);
		timer.myLabel = timer.GetComponent<UILabel> ();
		FollowPlayer magnet = Scene.Add<FollowPlayer> (Scene.Make ("Magnet"), new Vector3 (3, 0, 11));
		magnet.Player = ball.transform;
		magnet.MinDist = 4;
		int vibrations = Handheld.vibrations;

		ball.rigidbody.velocity = new Vector3 (0, 0, 10);
		Engine.Run (1.2f);
		ball.rigidbody.velocity = Vector3.zero;
		Engine.Run (2f);
		Assert.All (pickups, p => Assert.False (p));
		Assert.False (magnet);
		Assert.Equal ("0/3 80 50 1.5 00:16", string.Join (" ", stats.PointsLabel.text, stats.HP, stats.Energy, stats.EnergyBall.transform.localScale.x, timer.myLabel.text));
		Assert.Equal (Color.gray, ball.renderer.materials[1].color);
		Assert.Equal (160, bars.LifeBar.transform.localScale.x, 0);
		Assert.Equal (100, bars.EnergyBar.transform.localScale.x, 0);

		ball.rigidbody.velocity = new Vector3 (0, -100, 0);
		Engine.Run (0.12f);
		Assert.Equal (new Vector3 (0, 0, 12), ball.transform.position);
		Assert.Equal (40, stats.HP);
		Assert.Equal (vibrations + 1, Handheld.vibrations);
		Assert.Equal (Color.black, stats.EnergyBall.renderer.material.color);
	}

	[Theory]
	[InlineData (81, 0)]
	[InlineData (80, 1)]
	[InlineData (41, 2)]
	[InlineData (40, 3)]
	[InlineData (2, 4)]
	public void HpBandRecoloursTheBall (float hp, int band)
	{
		GameObject ball = Ball (hp);
		Engine.Step (0.02f);
		Assert.Equal (ball.GetComponent<Stats> ().LifeColor[band], ball.renderer.materials[1].color);
		Assert.False (ball.GetComponent<Stats> ().lose);
	}

	[Fact]
	public void DeadBallLosesOnce ()
	{
		GameObject ball = Ball (1);
		GoogleAnalytics log = Scene.Make ("Analytics").AddComponent<GoogleAnalytics> ();
		Stats stats = ball.GetComponent<Stats> ();
		Engine.Run (0.1f);
		Assert.Equal (new[] { "Level 0 Lose/End" }, log.screens);
		Assert.True (ball.GetComponent<Fail_Lose> ().Interface_Lose[0].activeSelf);
		Assert.False (ball.GetComponent<BallP> ().enabled || stats.EnergyBall.activeSelf);
		Assert.True (stats.deadEffect.isPlaying && stats.deadEffect.GetComponent<Destroy> ().enabled);
		Assert.Equal (stats.DeadColor[1], ball.renderer.materials[2].color);
	}

	[Theory]
	[InlineData (80, 0, "fallDown")]
	[InlineData (1, 1, null)]
	public void FallHalvesHpAndDarkensAliveBallVibratingIfSet (float hp, int vibration, string overlay)
	{
		GameObject ball = Ball (hp);
		ball.AddComponent<Respawn> ();
		PlayerPrefs.SetInt ("Option_vibration", vibration);
		int vibrations = Handheld.vibrations;
		Engine.Step (0.02f);
		ball.transform.position = new Vector3 (0, -11, 0);
		Engine.Step (0.02f);
		Assert.Equal (hp / 2, ball.GetComponent<Stats> ().HP);
		Assert.Equal (Vector3.zero, ball.transform.position);
		Assert.Equal (vibrations, Handheld.vibrations);
		Assert.Equal (overlay, GameObject.FindGameObjectWithTag ("Hit").GetComponent<HitDark> ().panel.spriteName);
	}

	// G3 Start and finish

	// Level_A_1 loaded; the finish pad at z 10 in its group in the level; 40 s on the clock, stars above 20 and 38.
	static Finish Level (float hp)
	{
		Scene.Reset ();
		Application.LoadLevel ("Level_A_1");
		Engine.Step (0.02f);
		Camera cam = Scene.MainCamera ();
		cam.gameObject.AddComponent<SmoothLookAt> ();
		cam.gameObject.AddComponent<RotationObj> ().enabled = false;
		cam.transform.parent.gameObject.AddComponent<TouchControll> ().FollowingObject = cam.gameObject;
		GameObject ball = Scene.Player (Vector3.zero, hp);
		GameManager pad = Trigger<GameManager> (0, 10);
		pad.transform.parent = Scene.Make ("Group", Vector3.zero, Scene.Make ("Level").transform).transform;
		Scene.Animated (pad.transform.parent.gameObject, "Win", 1.5f);
		pad.Player = ball;
		pad.A_time = 5;
		Finish finish = pad.gameObject.AddComponent<Finish> ();
		finish.Player = ball;
		finish.Stars = new[] { Label ().gameObject.AddComponent<UISprite> (), Label ().gameObject.AddComponent<UISprite> (), Label ().gameObject.AddComponent<UISprite> () };
		finish.EnergyLabel = Label ();
		finish.time = Label ();
		finish.Btime = Label ();
		finish.timer = Scene.Add<Timer> (Label ().gameObject);
		finish.timer.myLabel = finish.timer.GetComponent<UILabel> ();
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
		ball.GetComponent<Stats> ().totalEnergy = 4;
		PlayerPrefs.SetInt ("EnergyCount", 100);
		UILabel count = Label ();
		count.gameObject.AddComponent<EnergyCount> ();
		GameManager start = Trigger<GameManager> (0, -5);
		start.IfStart = true;
		start.Player = ball;
		Scene.Animated (start.gameObject, "Start", 1);
		NextBtn next = Scene.Add<NextBtn> (Scene.Make ("Next"));
		next.LevelType = "A";

		ball.rigidbody.velocity = new Vector3 (0, 0, 10);
		Engine.Run (0.9f);
		Assert.True (ball.rigidbody.isKinematic);
		Assert.Equal (Vector3.zero, ball.transform.position);
		Engine.Run (1.2f);
		Assert.True (finish.GetComponent<GameManager> ().end);
		Assert.False (ball.rigidbody.isKinematic || ball.GetComponent<BallP> ().enabled);
		Engine.Run (2f);
		Assert.InRange (ball.transform.position.z, 9.5f, 10);
		Assert.Equal (new[] { "Star", "Star", null }, System.Array.ConvertAll (finish.Stars, s => s.spriteName));
		Assert.Equal (new[] { 1, 2 }, new[] { PlayerPrefs.GetInt ("Status_lvl1"), PlayerPrefs.GetInt ("Stars_lvl1") });
		Assert.Equal ("149", count.text);
		Assert.True (finish.Interface_Win[0].activeSelf && !finish.Interface_Game[0].activeSelf);
		Assert.True (Camera.main.GetComponent<RotationObj> ().enabled);
		Engine.Run (3f);
		Assert.False (finish.gameObject.activeInHierarchy);

		next.SendMessage ("OnClick");
		Engine.Step (0.02f);
		Assert.Equal ("Level_A_2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (39, 2, 3, 3, 0, "00:00")]
	[InlineData (30, 3, 2, 3, 99, "00:00")]
	[InlineData (10, 0, 1, 1, 0.01f, "old")]
	public void TimeLeftGivesStarsBonusAndOnlyBetterRecords (float left, int saved, int stars, int kept, float best, string shown)
	{
		Finish finish = Level (50);
		if (saved > 0) PlayerPrefs.SetInt ("Stars_lvl1", saved);
		if (best > 0) PlayerPrefs.SetFloat ("BestTimeFloat_Level_A_1", best);
		if (best > 0) PlayerPrefs.SetString ("BestTime_Level_A_1", "old");
		PlayerPrefs.SetInt ("EnergyCount", 100);
		finish.ScorePlus = 5;
		finish.Player.GetComponent<Stats> ().totalEnergy = 4;
		Engine.Step (0.02f);
		finish.timer.myTimer = left;
		finish.Start_Finish ();
		Assert.Equal (stars, finish.Cur_StarCount);
		Assert.Equal (kept, PlayerPrefs.GetInt ("Stars_lvl1"));
		Assert.Equal (shown, finish.Btime.text);
		Assert.Equal (100 + 12 + stars * 10 + (int)left / 5 + 10 + 5, PlayerPrefs.GetInt ("EnergyCount"));
	}

	[Fact]
	public void DeadBallDoesNotFinish ()
	{
		Finish finish = Level (0);
		finish.Player.rigidbody.velocity = new Vector3 (0, 0, 10);
		Engine.Run (3f);
		Assert.False (finish.GetComponent<GameManager> ().end);
		Assert.False (PlayerPrefs.HasKey ("Status_lvl1"));
		Assert.Null (finish.Player.transform.parent);
	}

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
		for (int i = 0; i < 5; i++) ui = Scene.Make (button, Vector3.zero, ui.transform);
		if (button == "Next") ui.AddComponent<NextBtn> ().LevelType = "A";
		if (button == "Restart") ui.AddComponent<RestartBtn> ();
		if (button == "MainMenu") ui.AddComponent<MainMenuBtn> ();
		Engine.Step (0.02f);
		Time.timeScale = scale;
		ui.SendMessage ("OnClick");
		Engine.Run (0.04f);
		Assert.Equal (level, Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (button != "MainMenu", joystick.activeSelf);
	}

	static PauseBtn Pause (bool pause, GameObject ball, GameObject menu, GameObject block)
	{
		PauseBtn button = Scene.Add<PauseBtn> (Scene.Make ("Pause"));
		button.Pause = pause;
		button.Player = ball.GetComponent<BallP> ();
		button.Enabled_DisabledObj = new[] { menu };
		button.CollidersDisabled = new[] { block };
		return button;
	}

	[Fact]
	public void PauseStopsTimeAndBallWhileOptionsStillSlide ()
	{
		GameObject ball = Ball ();
		GameObject menu = Scene.Make ("Menu"), block = Scene.Make ("Block");
		menu.SetActive (false);
		block.AddComponent<BoxCollider> ();
		PauseBtn pause = Pause (true, ball, menu, block), resume = Pause (false, ball, menu, block);
		OptionsButton options = Scene.Add<OptionsButton> (Scene.Make ("Options"));
		options.OptionPanel = Scene.Make ("Panel");
		Scene.Animated (options.OptionPanel, "OptionsPanel", 0.5f);
		options.MainBtnsPanel = Scene.Make ("Buttons");
		Scene.Animated (options.MainBtnsPanel, "MainButtons", 0.5f);
		options.Background = options.gameObject.AddComponent<UISprite> ();
		options.StatusColor = new[] { Color.white, Color.red };
		options.DisCol = new Collider[] { options.gameObject.AddComponent<BoxCollider> () };
		Engine.Step (0.02f);
		ball.rigidbody.velocity = Vector3.forward;

		pause.SendMessage ("OnClick");
		options.SendMessage ("OnClick");
		Engine.Run (0.3f);
		Assert.Equal (Vector3.zero, ball.rigidbody.velocity);
		Assert.False (ball.GetComponent<BallP> ().enabled || block.collider.enabled || options.DisCol[0].enabled);
		Assert.True (menu.activeSelf && options.OptionPanel.animation.isPlaying);
		Engine.Run (0.1f);
		Assert.True (options.Set && options.DisCol[0].enabled);

		resume.SendMessage ("OnClick");
		Assert.Equal (1, Time.timeScale);
		Assert.True (!menu.activeSelf && block.collider.enabled && ball.GetComponent<BallP> ().enabled);
	}
}
