/*
 * Checks a pair of teleport pads that point at each other, and a failing teleport. A pad opens
 * once the ball is within MinDistanse. An open pad sends the ball to its twin, where it ends below
 * the pad moving upward, with its collider off until the trip ends. TeleportFail, when on, pulls
 * the ball to its centre and then to its exit; when off, it leaves the ball alone.
 */
using UnityEngine;
using Xunit;

public class TeleportTests
{
	/// <summary>
	/// The Teleport sits on a trigger gate under the animated pad, which holds both the opening
	/// clip and TeleportClose.
	/// </summary>
	static Teleport Pad (GameObject ball, Vector3 at)
	{
		GameObject pad = Scene.Make ("Pad", at);
		pad.AddComponent<AudioSource> ();
		Scene.Animated (pad, "Teleport", 0.3f).AddClip (Scene.Clip ("TeleportClose", 0.3f), "TeleportClose");
		GameObject gate = Scene.Make ("Gate", at, pad.transform);
		gate.AddComponent<AudioSource> ();
		gate.AddComponent<BoxCollider> ().isTrigger = true;
		Teleport t = gate.AddComponent<Teleport> ();
		t.Player = ball;
		t.MinDistanse = 3;
		t.Force = 10;
		t.IN_P = Scene.Make ("In").AddComponent<ParticleSystem> ();
		t.OUT_P = Scene.Make ("Out").AddComponent<ParticleSystem> ();
		return t;
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void NearOpenTeleportSendsTheBallToItsTwinAClosedOneDoesNot (bool approach)
	{
		Scene.Reset ();
		Scene.MainCamera ();
		GameObject ball = Scene.Player (new Vector3 (0, 0, 9));
		Teleport a = Pad (ball, Vector3.zero), b = Pad (ball, new Vector3 (20, 0, 0));
		a.DestinationTeleport = b.gameObject;
		b.DestinationTeleport = a.gameObject;
		Engine.Step (0.02f);
		// Moving to z 2, inside MinDistanse 3, opens pad a one step before the ball reaches it.
		if (approach) {
			ball.transform.position = new Vector3 (0, 0, 2);
			Engine.Step (0.02f);
			Assert.True (a.Open);
		}
		// Without that earlier step, the ball jumps straight to z 1. The pad still opens, but the
		// test expects no teleport.
		ball.transform.position = new Vector3 (0, 0, 1);
		Engine.Run (0.6f);
		Assert.True (a.Open);
		Assert.Equal (approach ? 20 : 0, ball.transform.position.x);
		// A sent ball ends at x 20, below -4 and rising, with b's pad animation playing and the
		// ball's collider off.
		Assert.Equal (approach, ball.transform.position.y < -4 && ball.rigidbody.velocity.y > 0);
		Assert.Equal (approach, b.transform.parent.animation.IsPlaying ("Teleport"));
		Assert.Equal (!approach, ball.collider.enabled);
		// After 0.8 s more, the ball's collider and BallP are back on and pad a's OUT_P particles
		// have stopped.
		Engine.Run (0.8f);
		Assert.True (ball.collider.enabled && ball.GetComponent<BallP> ().enabled);
		Assert.False (a.OUT_P.isPlaying);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void FailingTeleportPullsTheBallInAndPutsItAtTheExit (bool on)
	{
		Scene.Reset ();
		Scene.MainCamera ();
		GameObject ball = Scene.Player (new Vector3 (0, 0, -2));
		TeleportFail fail = Scene.Add<TeleportFail> (Scene.Make ("Fail"));
		fail.gameObject.AddComponent<AudioSource> ();
		// The 4-unit trigger box at the origin reaches z -2, where the ball starts.
		fail.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (4, 4, 4);
		fail.collider.isTrigger = true;
		fail.exit = Scene.Make ("Exit", new Vector3 (10, 0, 0)).transform;
		fail.on = on;
		Engine.Run (0.4f);
		// When on, at 0.4 s the ball sits at the centre, kinematic, with BallP off. By 1 s it is
		// at the exit with both restored.
		Assert.Equal (on ? Vector3.zero : new Vector3 (0, 0, -2), ball.transform.position);
		Assert.Equal (on, ball.rigidbody.isKinematic);
		Assert.Equal (!on, ball.GetComponent<BallP> ().enabled);
		Engine.Run (0.6f);
		Assert.Equal (on ? fail.exit.position : new Vector3 (0, 0, -2), ball.transform.position);
		Assert.False (ball.rigidbody.isKinematic);
		Assert.True (ball.GetComponent<BallP> ().enabled);
	}
}
