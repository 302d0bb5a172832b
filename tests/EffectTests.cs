/*
 * Builds one scene that holds every small effect component, runs it for 0.3 seconds and checks
 * what each one visibly changed. It then keeps running to check the timed removals: the sprite
 * sheet after its restart, the Destroy object and the random deleter, with the hammer still
 * playing.
 */
using UnityEngine;
using Xunit;

public class EffectTests
{
	[Fact]
	public void EachEffectDoesItsVisibleThing ()
	{
		Scene.Reset ();
		RotationObj spin = Scene.Make<RotationObj> ("Spin");
		spin.Dirrection = new Vector3 (0, 90, 0);
		spin.speed = 1;
		Turns turn = Scene.Make<Turns> ("Turn");
		turn.speed = 1;
		turn.random = true;
		turn.range = 90;
		TransformLoop loop = Scene.Make<TransformLoop> ("Loop");
		loop.Rotation = new Vector3 (0, 1, 0);
		loop.Scale = new Vector3 (2, 2, 2);
		MeshRenderer tint = Scene.Make<MeshRenderer> ("Tint");
		tint.materials = Scene.Materials (2);
		tint.gameObject.AddComponent<ColorChangeRandom> ().n = 1;
		animSprite sheet = Scene.Make<MeshRenderer> ("Sheet").gameObject.AddComponent<animSprite> ();
		sheet.uvAnimationTileX = 4;
		sheet.framesPerSecond = 10;
		sheet.destroy = true;
		MeshFilter mesh = Scene.Make<MeshFilter> ("Mesh");
		MeshFilter red = Scene.Make<MeshFilter> ("Red");
		mesh.sharedMesh = red.sharedMesh = new Mesh { vertices = new Vector3[3] };
		mesh.gameObject.AddComponent<VertixColorPlay> ();
		red.gameObject.AddComponent<VertixColorPlay> ().newColor = Color.red;
		AnimationPlayDelay hammer = Scene.Make<AnimationPlayDelay> ("Hammer");
		Scene.Animated (hammer.gameObject, "Hit", 0.3f);
		hammer.gameObject.AddComponent<AudioSource> ();
		hammer.Start_Delay = hammer.Hit_Delay = 0.2f;
		hammer.HitSound = Scene.Sound ("Bang", 0.1f);
		DelteRandom random = Scene.Make<DelteRandom> ("Random");
		Destroy timed = Scene.Make<Destroy> ("Timed");
		timed.on = true;
		timed.delay = 0.5f;
		RrandomChoose choose = Scene.Make<RrandomChoose> ("Choose");
		choose.Objects = new[] { Scene.Make ("A"), Scene.Make ("B"), Scene.Make ("C") };
		foreach (GameObject o in choose.Objects) o.AddComponent<BoxCollider> ();

		Engine.Run (0.3f);
		// The expected 27 degrees is the spin's y rate of 90 per second at speed 1, applied for
		// 0.3 seconds.
		Assert.Equal (27, spin.transform.eulerAngles.y, 3);
		Assert.InRange (turn.dirrection.y, -90, 90);
		Assert.NotEqual (0, turn.transform.forward.x);
		Assert.Equal (15, loop.transform.eulerAngles.y, 3);
		Assert.InRange (loop.transform.localScale.x, 1.05f, 1.95f);
		Assert.NotEqual (Color.white, tint.materials[1].color);
		Assert.Equal (new Vector2 (0.25f, 0), sheet.renderer.material.GetTextureOffset ("_MainTex"));
		// Both filters share one Mesh, so the default-coloured filter is expected to get its own
		// copy through mesh, and its gray does not overwrite the red written to the shared mesh.
		Assert.Equal (new[] { Color.gray, Color.gray, Color.gray }, mesh.mesh.colors);
		Assert.Equal (new[] { Color.red, Color.red, Color.red }, red.sharedMesh.colors);
		Assert.True (hammer.animation.isPlaying && hammer.audio.isPlaying);
		// RrandomChoose must leave exactly one of its three colliders enabled.
		Assert.Single (choose.Objects, o => o.collider.enabled);

		// Restarting the sheet keeps a single chain of frames.
		sheet.repeat ();
		Engine.Run (0.25f);
		Assert.True (sheet);
		Engine.Run (0.25f);
		// By 0.8 seconds the Destroy object with delay 0.5 and the restarted sheet are gone, while
		// the random deleter is expected to last until some point before 3.1 seconds.
		Assert.True (sheet == null && timed == null && random);
		Assert.True (hammer.animation.isPlaying);

		Engine.Run (2.3f);
		Assert.True (random == null);
		loop.transform.localScale = new Vector3 (1, 1, 1);
		Engine.Step (0.02f);
		Assert.Equal (2, loop.transform.localScale.x, 3);
	}
}
