/*
 * Drives the options menu through scenes built in code, using the helpers imported from Ui to run
 * frames, click widgets, read tints and read saved prefs. ControlSchemeTests links three control
 * buttons to one shared selector, one ball and each other, then checks that a click saves
 * Options_Control, recolours the buttons, slides the selector and switches the ball's input mode.
 * QualityTests checks the quality presets and the effects flagged to follow them. SoundTests
 * checks the music singleton, the sound toggles and the volume slider.
 */
using UnityEngine;
using Xunit;
using static Ui;

public class ControlSchemeTests
{
	readonly AcselerometrBtn acs;
	readonly JoystickBtn joy;
	readonly TouchBtn touch;
	readonly Transform sel;
	readonly BallP ball;
	static readonly Color On = Color.red, Off = Color.gray;

	/// <summary>
	/// xUnit builds a new instance for every fact, and Scene.Reset gives each one a fresh scene.
	/// </summary>
	public ControlSchemeTests ()
	{
		Scene.Reset ();
		Scene.MainCamera ();
		ball = Scene.Player ().GetComponent<BallP> ();
		ball.joystick = Scene.Make<UIJoystick> ();
		acs = Sprite<AcselerometrBtn> ();
		joy = Sprite<JoystickBtn> ();
		touch = Sprite<TouchBtn> ();
		sel = Scene.Make ("Selector").transform;
		joy.toogle = new[] { Sprite (), Sprite () };
		joy.onColor = joy.offColor = new[] { On, On };
		joy.labelStatic = Scene.Make<UILabel> ();
		joy.labelStatic.gameObject.AddComponent<BoxCollider> ();
		// Each button holds references to the other two, and Lit expects exactly one of the three
		// to stay lit.
		acs.touchBtn = joy.touchBtn = touch;
		acs.JoyBtn = touch.JoyBtn = joy;
		joy.AcsBtn = touch.AcsBtn = acs;
		int i = 0;
		foreach (MonoBehaviour b in new MonoBehaviour[] { acs, joy, touch }) {
			Scene.Set (b, "Selector", sel);
			// sel is shared, but each button gets its own spot at y 0, 1 or 2, so Lit can tell
			// which spot the selector slid to.
			Scene.Set (b, "Selector1", Scene.Make ("Spot", new Vector3 (0, i++, 0)).transform);
			Scene.Set (b, "BtnStatus", new[] { On, Off });
			Scene.Set (b, "Speed", 10f);
			Scene.Set (b, "PlayerControls", ball);
		}
	}

	/// <summary>
	/// Waits 1.5 s, then requires three things: only the given button shows the On tint; the shared
	/// selector sits within 0.001 of that button's Selector1 spot; and the joystick's static label
	/// collider is enabled only while joy is lit.
	/// </summary>
	void Lit (MonoBehaviour on)
	{
		Run (1.5f);
		Assert.Equal (new[] { on == acs, on == joy, on == touch }, new[] { Tint (acs) == On, Tint (joy) == On, Tint (touch) == On });
		Near ((Transform)on.GetType ().GetField ("Selector1").GetValue (on), sel, 0.001f);
		Assert.Equal (on == joy, joy.labelStatic.collider.enabled);
	}

	[Fact]
	public void ClickSavesRecoloursSlidesAndSwitchesTheBall ()
	{
		// No control has been saved yet, so the accelerometer button is expected to start lit.
		Lit (acs);
		Click (joy);
		Lit (joy);
		// The saved Options_Control is 1 for the joystick and 2 for touch.
		Assert.True (ball.Joystick && !ball.Acs && Pref ("Options_Control") == 1);
		Click (touch);
		Lit (touch);
		Assert.True (ball.TouchControl && !ball.Joystick && Pref ("Options_Control") == 2);
	}

	[Fact]
	public void BtnSelectJoyStaticAndCalibrateDoTheirParts ()
	{
		btn_select[] b = { Sprite<btn_select> (), Sprite<btn_select> () };
		for (int i = 0; i < 2; i++) {
			b[i].gameObject.AddComponent<BoxCollider> ();
			Scene.Make ("Background", Vector3.zero, b[i].transform).AddComponent<UISprite> ();
			b[i].Ctrl_ID = i + 1;
			b[i].OtherBtns = new[] { b[1 - i].gameObject };
		}
		Click (b[1]);
		Click (b[0]);
		// The last click, on b[0] with Ctrl_ID 1, sets the saved value. The clicked button's
		// collider goes off and the other's is on again.
		Assert.True (Pref ("Options_Control") == 1 && !b[0].collider.enabled && b[1].collider.enabled);
		// Option_Static is set before the Joy_Static is made, so its first frame reads 1, sets
		// status and turns centring off.
		PlayerPrefs.SetInt ("Option_Static", 1);
		Joy_Static s = Sprite<Joy_Static> ();
		s.type = "Static";
		s.toogle = Scene.Make ("Tick");
		s.joy = ball.joystick;
		Scene.Make ("JoyStickBase", Vector3.up, s.joy.transform);
		Scene.Make ("joystickRing", Vector3.up, s.joy.transform);
		Run ();
		Assert.True (s.status && !s.joy.centerOnPress);
		Click (s);
		Assert.True (Pref ("Option_Static") == 0 && s.joy.centerOnPress && !s.toogle.activeSelf);

		Calibrate c = Sprite<Calibrate> ();
		c.Player = ball;
		c.Toggle = Sprite ();
		c.Status = new[] { On, Off };
		// The tilt reads x 0.5. The button keeps its Off tint until clicked, and after the click
		// ball.AcsCalibrateOffset.x must equal that 0.5.
		Input.acceleration = new Vector3 (0.5f, 0.3f, -0.8f);
		Run (0.04f);
		Assert.Equal (Off, Tint (c));
		Click (c);
		Run (0.04f);
		Assert.True (ball.AcsCalibrateOffset.x == 0.5f && c.Toggle.enabled && Tint (c) == On);
		// Zeroing the tilt hides the calibrate toggle again after one short frame.
		Input.acceleration = Vector3.zero;
		Run (0.04f);
		Assert.False (c.Toggle.enabled);
	}
}

public class QualityTests
{
	[Fact]
	public void DefaultIsNormalAndAClickSwitchesFlaggedEffectsLive ()
	{
		Scene.Reset ();
		SettingBtn[] b = new SettingBtn[3];
		for (int i = 0; i < 3; i++) {
			b[i] = Sprite<SettingBtn> ();
			b[i].Option = new[] { "Low", "Normal", "High" }[i];
			b[i].Selector = b[i].Selector1 = b[i].transform;
			b[i].BtnStatus = new[] { Color.red };
		}
		// Each button lists the other two; for i = 0 that is b[1] and b[2].
		for (int i = 0; i < 3; i++) b[i].OtherBtns = new[] { b[(i + 1) % 3].GetComponent<UISprite> (), b[(i + 2) % 3].GetComponent<UISprite> () };
		// rock's renderer is switched off at Low. At Low, smoke's emission drops by fx_min_minus:
		// 30 - 20 = 10.
		DisabledByOption rock = Rend ("Rock", 1).AddComponent<DisabledByOption> ();
		rock.Render = rock.Low = true;
		DisabledByOption smoke = Scene.Make<DisabledByOption> ();
		ParticleSystem fx = smoke.gameObject.AddComponent<ParticleSystem> ();
		fx.emissionRate = 30;
		smoke.FX = smoke.FX_Min = smoke.Low = true;
		smoke.fx_min_minus = 20;
		Run ();
		// With no saved choice, quality level 1 and the red tint on the Normal button are
		// expected.
		Assert.True (QualitySettings.GetQualityLevel () == 1 && Tint (b[1]) == Color.red);
		// The test expects Low to set quality level 2 and High to set level 0, with the emission
		// back at 30 and rock shown again.
		Click (b[0]);
		Run ();
		Assert.True (QualitySettings.GetQualityLevel () == 2 && fx.emissionRate == 10 && !rock.renderer.enabled && Tint (b[1]) == Color.white);
		Click (b[2]);
		Run ();
		Assert.True (QualitySettings.GetQualityLevel () == 0 && fx.emissionRate == 30 && rock.renderer.enabled);
	}
}

public class SoundTests
{
	public SoundTests () { Scene.Reset (); }

	static Music Music ()
	{
		// The Music tag lets the test count instances with FindGameObjectsWithTag.
		Music music = Scene.Make ("Music", Vector3.zero, null, "Music").AddComponent<Music> ();
		music.SoundClip = new[] { Scene.Sound ("a", 1), Scene.Sound ("b", 1) };
		return music;
	}

	static SoundBtn Toggle (string type)
	{
		SoundBtn b = Scene.Make (type).AddComponent<SoundBtn> ();
		b.type = type;
		b.toogle = Scene.Make ("Tick");
		return b;
	}

	[Fact]
	public void OneMusicPlaysOnAcrossLoadsAndOptionMusicPausesIt ()
	{
		Music music = Music ();
		Run ();
		// A second Music is made after the load. Only one tagged object may remain, and it must be
		// the first instance, still playing with its time under 0.3.
		Application.LoadLevel ("Level_A_1");
		Run ();
		Music ();
		Run (1.1f);
		Assert.Single (GameObject.FindGameObjectsWithTag ("Music"));
		Assert.True (music && music.audio.isPlaying && music.audio.time < 0.3f);
		SoundBtn btn = Toggle ("Music");
		Run ();
		Click (btn);
		// Pausing must hold the clip time at the value read right after the click.
		float at = music.audio.time;
		Run (2);
		Assert.True (Pref ("Option_Music") == 0 && !music.audio.isPlaying && music.audio.time == at);
		Click (btn);
		Run (2);
		Assert.True (music.audio.isPlaying && music.runing);
	}

	[Fact]
	public void ButtonsToggleSfxAndVibrationSliderSetsVolume ()
	{
		// Vibration starts on and volume at 0.3, and the widgets must show both on their first
		// frame. SFX starts off because Option_SFX is unset.
		PlayerPrefs.SetInt ("Option_vibration", 1);
		PlayerPrefs.SetFloat ("Volume", 0.3f);
		SoundBtn sfx = Toggle ("SFX"), buzz = Toggle ("vibration");
		UIScrollBar bar = Scene.Make<UIScrollBar> ();
		bar.gameObject.AddComponent<Volume> ();
		Run ();
		Assert.True (buzz.status && !sfx.status && bar.scrollValue == 0.3f);
		Click (sfx);
		Click (buzz);
		// Moving the bar to 0.7 must reach the saved Volume, AudioListener.volume and
		// NGUITools.soundVolume alike.
		bar.scrollValue = 0.7f;
		Run ();
		Assert.True (Pref ("Option_SFX") == 1 && Pref ("Option_vibration") == 0 && !buzz.toogle.activeSelf);
		Assert.Equal (new[] { 0.7f, 0.7f, 0.7f }, new[] { PlayerPrefs.GetFloat ("Volume"), AudioListener.volume, NGUITools.soundVolume });
	}
}
