/*
 * Checks moving platforms over timed Engine runs. MoveAB travels between its start and a point 10
 * units along x at speed 0.5 after a 0.2 s delay. MovingPla parents the ball to the platform only
 * while it travels. SurprisePlatform plays its fall animation after its time, once or repeatedly.
 */
using UnityEngine;
using Xunit;

public class PlatformTests
{
	/// <summary>
	/// once and onceOnce choose between looping back and forth and the one-shot runs that wait for
	/// OnceP.
	/// </summary>
	static MoveAB Mover (GameObject go, bool once = false, bool onceOnce = false)
	{
		MoveAB move = go.AddComponent<MoveAB> ();
		move.pointB = Scene.Make ("B", new Vector3 (10, 0, 0));
		move.speed = 0.5f;
		move.delay = move.StartDelay = 0.2f;
		move.Once = once;
		move.OnceOnce = onceOnce;
		return move;
	}

	[Fact]
	public void BallRidesThePlatformOnlyWhileItMoves ()
	{
		Scene.Reset ();
		Scene.MainCamera ();
		GameObject ball = Scene.Player (new Vector3 (0, 1, 0));
		GameObject platform = Scene.Make ("Platform");
		platform.AddComponent<BoxCollider> ().size = new Vector3 (4, 1, 4);
		Mover (platform);
		platform.AddComponent<MovingPla> ().Player = ball;
		Engine.Run (0.1f);
		// At 0.1 s the 0.2 s start delay has not passed, so the ball is not yet parented.
		Assert.Null (ball.transform.parent);
		Engine.Run (0.3f);
		Assert.Equal (platform.transform, ball.transform.parent);
		// Update parents the ball before the coroutine's first step, so it rides one step behind.
		Assert.Equal (platform.transform.position.x - 0.4f, ball.transform.position.x, 4);
		// By 0.8 s the platform has stopped at x 10, so the ball is released 0.4 behind it at x
		// 9.6.
		Engine.Run (0.4f);
		Assert.Null (ball.transform.parent);
		Assert.Equal (new Vector3 (9.6f, 1, 0), ball.transform.position);
	}

	[Theory]
	[InlineData (false, false, false, 10, 0, 10, false)]
	[InlineData (false, true, false, 10, 0, 0, true)]
	[InlineData (true, false, false, 0, 0, 0, false)]
	[InlineData (true, false, true, 10, 10, 10, true)]
	public void MoverLoopsOrRunsItsOnceMoves (bool once, bool onceOnce, bool called, float x1, float x2, float x3, bool done)
	{
		Scene.Reset ();
		MoveAB move = Mover (Scene.Make ("Mover"), once, onceOnce);
		Engine.Step (0.02f);
		move.inMovingOnce = called;
		move.OnceP ();
		// With the first 0.02 s step, the three checks fall at about 0.82, 1.58 and 2.22 s.
		Engine.Run (0.8f);
		Assert.Equal (x1, move.transform.position.x);
		Engine.Run (0.76f);
		Assert.Equal (x2, move.transform.position.x);
		Engine.Run (0.64f);
		Assert.Equal (x3, move.transform.position.x);
		Assert.Equal (done, move.isDone);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void SurprisePlatformFallsAfterItsTime (bool loop)
	{
		Scene.Reset ();
		Scene.MainCamera ();
		Scene.Player (new Vector3 (0, 1, 0));
		SurprisePlatform platform = Scene.Add<SurprisePlatform> (Scene.Make ("Surprise"));
		platform.gameObject.AddComponent<BoxCollider> ();
		platform.gameObject.AddComponent<AudioSource> ();
		Scene.Animated (platform.gameObject, "PlatformFallSurprise", 0.2f);
		platform.sound = Scene.Sound ("Crack", 0.1f);
		platform.time = 0.3f;
		platform.loop = loop;
		bool[] falling = new bool[4];
		for (int i = 0; i < 4; i++) {
			// Samples at 0.2, 0.4, 0.6 and 0.9 s. The platform is still before its time of 0.3,
			// then falling during the 0.2 s clip, then stopped, and falling again at 0.9 s only
			// when loop is set.
			Engine.Run (i == 3 ? 0.3f : 0.2f);
			falling[i] = platform.animation.IsPlaying ("PlatformFallSurprise");
		}
		Assert.Equal (new[] { false, true, false, loop }, falling);
	}
}
