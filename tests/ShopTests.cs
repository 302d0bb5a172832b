/*
 * Checks the customisation screen and the remaining menu widgets. CustomisationTests gives the
 * player 60 energy and three skins costing 0, 50 and 100. It expects the skin faces to show
 * picked, open and shut; picking to save PlayerMeshID and copy the mesh and materials onto the
 * ball; and colour buttons to save and apply their colour. OtherMenuTests covers tabs, the camera
 * height button, the banner toggle and level start, the weapon panel and the viewport camera.
 */
using UnityEngine;
using Xunit;
using static Ui;

public class CustomisationTests
{
	static readonly Color Open = Color.white, Picked = Color.blue, Shut = Color.gray;

	/// <summary>
	/// Reads the second material colour of each button's parent, the skin model whose face shows
	/// the button's state.
	/// </summary>
	static Color[] Faces (ChoosePlayerBtn[] b) { return System.Array.ConvertAll (b, x => x.transform.parent.renderer.materials[1].color); }

	[Fact]
	public void OpenSkinIsPickedAndTheBallTakesItsMeshAndColours ()
	{
		Scene.Reset ();
		PlayerPrefs.SetInt ("EnergyCount", 60);
		GameObject ball = Rend ("Ball", 3);
		ball.AddComponent<MeshFilter> ();
		SetMeshPlayer skin = ball.AddComponent<SetMeshPlayer> ();
		ball.AddComponent<SetColor> ().Part = "Mesh";
		skin.update = true;
		skin.Meshes = new[] { new Mesh (), new Mesh () };
		// id_color selects which material takes the chosen colour. Skin 1 uses material 1, which
		// the last check reads.
		skin.mat = new[] { new MaterialsMeshs { mats = Scene.Materials (3), id_color = 2 }, new MaterialsMeshs { mats = Scene.Materials (3), id_color = 1 } };
		ChoosePlayerBtn[] b = new ChoosePlayerBtn[3];
		ChooseColor[] dye = new ChooseColor[3];
		for (int i = 0; i < 3; i++) {
			b[i] = Scene.Make ("Pick", Vector3.zero, Rend ("Skin", 2).transform).AddComponent<ChoosePlayerBtn> ();
			b[i].PlayerID = i;
			b[i].cost = 50 * i;
			b[i].Status = new[] { Open, Picked, Shut };
			b[i].PlayerCust = ball;
			dye[i] = Sprite<ChooseColor> ();
			// The first two dyes colour the mesh and the third colours the energy part; only dye 0
			// is red.
			dye[i].Part = i < 2 ? "Mesh" : "Energy";
			dye[i].color = i == 0 ? Color.red : Color.blue;
		}
		dye[0].OtherBtns = new[] { dye[1].gameObject };
		dye[1].OtherBtns = dye[2].OtherBtns = new[] { dye[0].gameObject };
		UILabel energy = Scene.Make<UILabel> ();
		energy.gameObject.AddComponent<EnergyCount> ();
		Run ();
		Assert.Equal ("60", energy.text);
		// Skin 0 costs nothing and starts picked. Skin 1 at 50 is affordable with 60 energy, and
		// skin 2 at 100 is shut.
		Assert.Equal (new[] { Picked, Open, Shut }, Faces (b));
		// Picking the shut skin 2 must change nothing; after that, skin 1 becomes the picked one.
		b[2].SendMessage ("SetPlayerID");
		b[1].SendMessage ("SetPlayerID");
		Run ();
		Assert.Equal (new[] { Open, Picked, Shut }, Faces (b));
		Assert.True (Pref ("PlayerMeshID") == 1 && skin.Meshes[1] == ball.GetComponent<MeshFilter> ().sharedMesh && skin.mat[1].mats == ball.renderer.materials);
		foreach (ChooseColor c in dye) c.SendMessage ("SetColor");
		Run ();
		// After all three are clicked, the dye buttons are expected at heights 0, -2 and -0.25.
		Assert.Equal (new[] { 0, -2, -0.25f }, System.Array.ConvertAll (dye, c => c.transform.localPosition.y));
		// The mesh dye clicked last is blue, so the saved blue channel is 1 and skin 1's colour
		// material turns blue.
		Assert.True (PlayerPrefs.GetFloat ("MeshColor_b") == 1 && ball.renderer.materials[1].color == Color.blue);
	}
}

public class OtherMenuTests
{
	public OtherMenuTests () { Scene.Reset ("Logo", "MainMenu"); }

	[Fact]
	public void TabSwapsPanelsAndColours ()
	{
		ChooseOptions tab = Sprite<ChooseOptions> ();
		UISprite other = Sprite ();
		GameObject panel = Scene.Make ("Panel");
		panel.SetActive (false);
		// Both colour arrays carry null slots, and the click must pass over them.
		tab.ChoosingPanelColorOn = new[] { tab.gameObject, null };
		tab.ChoosingPanelColorOff = new[] { other.gameObject, null, null, null };
		tab.ColorsOn = new[] { Color.red };
		tab.ColorsOff = new[] { Color.gray };
		tab.PanelsOn = new[] { panel };
		tab.PanelsOff = new[] { other.gameObject };
		Click (tab);
		Assert.True (panel.activeSelf && !other.gameObject.activeSelf && Tint (tab) == Color.red && other.color == Color.gray);
	}

	[Fact]
	public void CameraButtonCycles0To1To2To0AndSavesBothKeys ()
	{
		Camera cam = Scene.MainCamera ();
		CameraUpDownBtn b = Scene.Make<CameraUpDownBtn> ();
		b.positions = new[] { -10, -15, -20 };
		b.speed = 10;
		Run ();
		// From index 0, four clicks step through 1, 2, 0 and 1. Each one saves the index as
		// CameraPosN and its z as CameraPos, and the camera must reach that z within 2 s.
		foreach (int n in new[] { 1, 2, 0, 1 }) {
			Click (b);
			Run (2);
			Assert.True (Pref ("CameraPosN") == n && PlayerPrefs.GetFloat ("CameraPos") == b.positions[n]);
			Assert.Equal (b.positions[n], cam.transform.localPosition.z, 2);
		}
	}

	[Fact]
	public void AdmobEnabShowsOrHidesBannerStartGameLoads ()
	{
		// This AdmobEnab runs before any Adv-tagged object exists. Afterwards, one with on set
		// shows the banner and one left at its default hides it.
		Scene.Make<AdmobEnab> ().on = true;
		Run ();
		AdmobMIRETRA ad = Scene.Make ("Ad", Vector3.zero, null, "Adv").AddComponent<AdmobMIRETRA> ();
		Scene.Make<AdmobEnab> ().on = true;
		Run ();
		Assert.True (ad.shown);
		Scene.Make<AdmobEnab> ();
		Scene.Make<StartGame> ().level = "MainMenu";
		Run ();
		Assert.False (ad.shown);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void WeaponPanelOpensThenClosesWithTheTypewriterRewound ()
	{
		GameObject panel = Scene.Make ("Panels");
		Scene.Animated (panel, "weaponPanels", 0.5f);
		WeaponBtn b = Scene.Make ("Weapon", Vector3.zero, panel.transform).AddComponent<WeaponBtn> ();
		b.text = Scene.Make<TypewriterEffect> ();
		// The typewriter is set mid-text. Opening the panel keeps that position, and closing it
		// rewinds to 0.
		b.text.mNextChar = 12;
		Click (b);
		Run (1);
		Assert.True (b.open && b.text.mNextChar == 12);
		Click (b);
		Run (0.7f);
		Assert.True (!b.open && b.text.mNextChar == 0);
	}

	[Fact]
	public void ViewportFitsTheCornersTiledSpriteIsTiled ()
	{
		Scene.MainCamera ().fieldOfView = 90;
		UIViewport v = Scene.Make<Camera> ().gameObject.AddComponent<UIViewport> ();
		v.topLeft = Scene.Make ("TL", new Vector3 (-40f / 9, 7.5f, 0)).transform;
		v.bottomRight = Scene.Make ("BR", new Vector3 (80f / 9, 0, 0)).transform;
		v.fullSize = 4;
		Run ();
		Rect r = v.camera.rect;
		// With a 90 degree field of view, the TL and BR corners and fullSize 4, this rect and an
		// orthographic size of 1.5 are expected to four places.
		float[] got = { r.x, r.y, r.width, r.height, v.camera.orthographicSize }, want = { 0.375f, 0.25f, 0.375f, 0.375f, 1.5f };
		for (int i = 0; i < 5; i++) Assert.Equal (want[i], got[i], 4);
		Assert.Equal (UISprite.Type.Tiled, Scene.Make<UITiledSprite> ().type);
	}
}
