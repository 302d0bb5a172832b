/*
 * Covers the main menu's slide transitions and the level map, with Ui supplying builders and
 * checks that both test classes import through using static. MainMenuTests builds a fresh menu for
 * each test: every panel gets A and B marker objects, starts at A, and At checks that it ends
 * within 0.2 of the expected marker after a tap, a mouse release or Escape. LevelMapTests builds
 * level buttons under a LevelScroll and drives them with saved progress, Load messages and touch
 * drags.
 */
using UnityEngine;
using Xunit;
using static Ui;

// Builders and checks shared by the menu tests.
static class Ui
{
	public static void Run (float s = 0.02f) { Engine.Run (s); }

	public static GameObject Rend (string name, int mats, Transform parent = null)
	{
		GameObject go = Scene.Make (name, Vector3.zero, parent);
		go.AddComponent<MeshRenderer> ().materials = Scene.Materials (mats);
		return go;
	}

	public static UISprite Sprite () { return Scene.Make<UISprite> (); }

	public static T Sprite<T> () where T : Component, new() { return Sprite ().gameObject.AddComponent<T> (); }

	public static void Click (Component c) { c.SendMessage ("OnClick"); }

	public static int Pref (string key) { return PlayerPrefs.GetInt (key); }

	public static Color Tint (Component c) { return c.GetComponent<UISprite> ().color; }

	/// <summary>
	/// Compares world positions within d and names the moved object on failure.
	/// </summary>
	public static void Near (Transform want, Transform got, float d = 0.2f) { Assert.True (Vector3.Distance (want.position, got.position) < d, got.name); }

	// A level button beside its slot's Picture, with a face, three stars and a bridge.
	public static LevelBtn Level (int id, int status, LevelScroll scroll)
	{
		GameObject slot = Scene.Make ("Slot", Vector3.zero, scroll.transform);
		// The Picture sibling's 0.5 s Pop clip is what Shown reads to tell whether the button was
		// revealed.
		Scene.Animated (Scene.Make ("Picture", Vector3.zero, slot.transform), "Pop", 0.5f);
		LevelBtn b = Scene.Make ("Btn", Vector3.zero, slot.transform).AddComponent<LevelBtn> ();
		b.LevelID = id;
		b.Status = status;
		b.Group = "A";
		b.scroll = scroll;
		b.ColorObject = Rend ("Face", 2);
		b.Stars = new[] { Rend ("S", 2), Rend ("S", 2), Rend ("S", 2) };
		b.Bridge = new[] { Rend ("Bridge", 1) };
		// As the map test reads them, Status 0 shows white and Status 1 blue, and ColorStars use
		// black for unearned stars and red for earned ones.
		b.StatusColor = new[] { Color.white, Color.blue, Color.gray };
		b.ColorStars = new[] { Color.black, Color.red };
		b.NextLevels = new LevelBtn[0];
		return b;
	}

	public static bool Shown (LevelBtn b) { return b.transform.parent.FindChild ("Picture").animation.isPlaying; }
}

public class MainMenuTests
{
	readonly MainMenu m;
	readonly UICamera ui;

	public MainMenuTests ()
	{
		Scene.Reset ();
		ui = Scene.MainCamera ().gameObject.AddComponent<UICamera> ();
		m = Scene.Make<MainMenu> ();
		m.gameObject.AddComponent<AudioSource> ();
		m.gameObject.AddComponent<Click> ();
		m.TimeToMove = 0.5f;
		m.Speed = 10;
		m.ClickColor = Color.red;
		m.DefaultColor = Color.white;
		m.sounds = new AudioClip[2];
		// Slide takes the A x and y, then the B x and y; ButtonsPanel moves from (0, 0) to (-30,
		// 0).
		Transform column = Slide ("ButtonsPanel", 0, 0, -30, 0).transform;
		foreach (string f in new[] { "Play", "Options" }) {
			GameObject b = Rend (f, 2, column);
			// x is the name length minus 6, so Play sits at -2 and Options at 1, both at y 5,
			// keeping the two tap points apart.
			b.transform.position = new Vector3 (f.Length - 6, 5, 0);
			Rend ("Box012", 1, b.transform);
			Scene.Animated (b, "Click", 0.3f);
			Button (b, f);
		}
		// These three panels start at y -30 and slide to the origin.
		foreach (string f in new[] { "OptionsPanel", "PanelLevelMap", "PanelStuff" }) Slide (f, 0, -30, 0, 0);
		Button (Slide ("StuffBtn", 30, 8, 6, 8), "Stuff");
		Button (Slide ("BackBtn", -30, 2, -6, 2), "Back");
		m.StuffBtnLabel = m.BackBtnLabel = Scene.Make<UILabel> ().gameObject;
		LevelScroll scroll = Scene.Make<LevelScroll> ();
		scroll.enabled = false;
		m.LevelMapDrag = scroll.gameObject;
		m.LevelsBtns = new[] { Level (1, 0, scroll), Level (2, 2, scroll) };
	}

	GameObject Slide (string f, float ax, float ay, float bx, float by)
	{
		// Stores the A and B markers and the panel, placed at A, under the names f + A, f + B and
		// f; Field reads the panel back from MainMenu's public field by reflection.
		Scene.Set (m, f + "A", Scene.Make ("A", new Vector3 (ax, ay, 0)));
		Scene.Set (m, f + "B", Scene.Make ("B", new Vector3 (bx, by, 0)));
		Scene.Set (m, f, Scene.Make (f, new Vector3 (ax, ay, 0)));
		return Field (f);
	}

	void Button (GameObject b, string f)
	{
		Scene.Set (m, f + "Btn", b);
		b.tag = "Button";
		b.AddComponent<BoxCollider> ();
		// Sets the SendMessgeToButton field named f to true and points Interact at the menu
		// object.
		Scene.Set (b.AddComponent<SendMessgeToButton> (), f, true);
		b.GetComponent<SendMessgeToButton> ().Interact = m.gameObject;
	}

	GameObject Field (string f) { return (GameObject)typeof (MainMenu).GetField (f).GetValue (m); }

	void At (string side, params string[] fields)
	{
		foreach (string f in fields) Near (Field (f + side).transform, Field (f).transform);
	}

	// A tap on the button, or Escape for none, then time for the slide.
	static void Press (GameObject b = null, float s = 1)
	{
		// Touches the button's screen point as seen by the main camera; with no button, Escape is
		// pressed instead.
		if (b) Input.AddTouch (TouchPhase.Began, Camera.main.WorldToScreenPoint (b.transform.position));
		else Input.PressKey (KeyCode.Escape);
		Run (s);
	}

	[Fact]
	public void TapsOpenTheMapAndItemsAndBackStepsBack ()
	{
		Press (m.PlayBtn, 0.02f);
		// Within 0.02 s of the tap the Click clip plays, UICamera input is off and the button
		// shows ClickColor; by 1 s input is back and the map scroll is enabled.
		Assert.True (m.PlayBtn.animation.IsPlaying ("Click") && !ui.enabled && m.PlayBtn.renderer.materials[1].color == Color.red);
		Run (1);
		Assert.True (m.CurrentMenu == "Play" && ui.enabled && m.LevelMapDrag.GetComponent<LevelScroll> ().enabled);
		At ("B", "ButtonsPanel", "PanelLevelMap", "StuffBtn", "BackBtn");
		// Level 1 at Status 0 is revealed, while level 2 at Status 2 is not.
		Assert.True (Shown (m.LevelsBtns[0]) && !Shown (m.LevelsBtns[1]));
		Press (m.StuffBtn);
		At ("B", "PanelStuff");
		At ("A", "PanelLevelMap");
		// Back from Stuff returns to the map, from Play to the main menu.
		Press (m.BackBtn);
		Assert.Equal ("Play", m.CurrentMenu);
		At ("B", "PanelLevelMap");
		Press ();
		At ("A", "ButtonsPanel", "PanelLevelMap");
		Assert.True (m.CurrentMenu == null && ui.enabled && m.PlayBtn.renderer.materials[1].color == Color.white);
		// Escape with no menu open: Back does not start (it would tint the label).
		Press (null, 0.02f);
		Assert.Equal (Color.white, m.BackBtnLabel.GetComponent<UILabel> ().color);
	}

	[Fact]
	public void MouseOpensOptionsAndEscapeClosesThem ()
	{
		// isPC switches Click to mouse input, and releasing button 0 over Options opens that menu.
		m.GetComponent<Click> ().isPC = true;
		Input.mousePosition = Camera.main.WorldToScreenPoint (m.OptionsBtn.transform.position);
		Input.ReleaseMouseButton (0);
		Run (1);
		Assert.Equal ("Options", m.CurrentMenu);
		At ("B", "OptionsPanel", "BackBtn");
		Press (null, 1.5f);
		At ("A", "OptionsPanel", "BackBtn");
		Assert.Null (m.CurrentMenu);
	}
}

public class LevelMapTests
{
	readonly LevelScroll scroll;

	public LevelMapTests ()
	{
		Scene.Reset ("MainMenu", "Level_A_1", "Bonus");
		scroll = Scene.Make<LevelScroll> ();
	}

	static Color Face (LevelBtn b) { return b.ColorObject.renderer.materials[1].color; }

	[Fact]
	public void FinishedLevelOpensItsNextOnesAndLoadStartsIt ()
	{
		// Saved status 1 and 2 stars on level 1 override the Status 2 it is built with, and its
		// NextLevels two and three both drop to 0.
		PlayerPrefs.SetInt ("Status_lvl1", 1);
		PlayerPrefs.SetInt ("Stars_lvl1", 2);
		LevelBtn one = Level (1, 2, scroll), two = Level (2, 2, scroll), three = Level (3, 2, scroll);
		one.NextLevels = new[] { two, three };
		Run ();
		Assert.Equal (new[] { 1, 0, 0 }, new[] { one.Status, two.Status, three.Status });
		Assert.Equal (new[] { Color.blue, Color.blue, Color.white }, new[] { Face (one), one.Bridge[0].renderer.material.color, Face (two) });
		Assert.Equal (new[] { Color.red, Color.red, Color.black }, System.Array.ConvertAll (one.Stars, s => s.renderer.materials[1].color));
		one.SendMessage ("Load");
		// Load on group A, id 1 reaches Level_A_1 within 0.24 s.
		Run (0.24f);
		Assert.Equal ("Level_A_1", Application.loadedLevelName);
	}

	[Fact]
	public void DragScrollsInBoundsLockedOrSwipedLoadsNothingCertainLevelLoadsItsName ()
	{
		LevelBtn open = Level (2, 0, scroll), locked = Level (3, 2, scroll);
		open.certain_level = true;
		open.NextLevels = new[] { locked };
		open.level_name = "Bonus";
		scroll.speed = 10;
		scroll.maxX = -2.5f;
		Run ();
		// Neither this Load on the locked level nor the Load made while the touch is still held
		// changes the level; once the touch ends, Load on the certain_level button loads its
		// level_name.
		locked.SendMessage ("Load");
		float[] x = new float[3];
		for (int i = 0; i < 3; i++) {
			// Touch x goes 640, 512 and 128 (640 minus 128 times i squared), a drag of 128 px and
			// then 512 px in all: the first gives x -1, and the second would pass maxX -2.5 and is
			// held there.
			Input.AddTouch (i == 0 ? TouchPhase.Began : TouchPhase.Moved, new Vector2 (640 - 128 * i * i, 0));
			Run ();
			x[i] = scroll.transform.position.x;
		}
		Assert.Equal (new[] { 0, -1, -2.5f }, x);
		open.SendMessage ("Load");
		Run (0.5f);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Input.AddTouch (TouchPhase.Ended, Vector2.zero);
		Run ();
		open.SendMessage ("Load");
		Run (0.3f);
		Assert.Equal ("Bonus", Application.loadedLevelName);
	}
}
