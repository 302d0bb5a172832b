using UnityEngine;
using Xunit;

public class BallTests
{
	/// <summary>
	/// The scheme is written to PlayerPrefs before Scene.Player builds the ball, and heading yaws
	/// the parent of the camera rig.
	/// </summary>
	static GameObject Level (int scheme, float heading)
	{
		Scene.Reset ();
		PlayerPrefs.SetInt ("Options_Control", scheme);
		Scene.MainCamera ().transform.parent.eulerAngles = new Vector3 (0, heading, 0);
		GameObject ball = Scene.Player ();
		BallP control = ball.GetComponent<BallP> ();
		// Each scheme points another way: tilt right, joystick forward, touch left.
		control.AcsCalibrateOffset = new Vector2 (0.2f, 0.3f);
		Input.acceleration = new Vector3 (1.2f, 0.3f, 0);
		control.joystick = Scene.Make ("Joystick").AddComponent<UIJoystick> ();
		control.joystick.position = new Vector2 (0, 1);
		return ball;
	}

	static Vector3 Roll (GameObject ball)
	{
		// The touch is added again before each of the ten 0.02 s steps, and returning the
		// normalized velocity means only direction is compared.
		for (int i = 0; i < 10; i++) {
			Input.AddTouch (TouchPhase.Stationary, new Vector2 (0, 360));
			Engine.Step (0.02f);
		}
		return ball.rigidbody.velocity.normalized;
	}

	/// <summary>
	/// With heading 90, the tilt scheme's rightward push (1, 0, 0) turns a quarter turn about y to
	/// (0, 0, -1), which gives x 0 and z -1 in the last row.
	/// </summary>
	[Theory]
	[InlineData (0, 0, 1, 0)]
	[InlineData (1, 0, 0, 1)]
	[InlineData (2, 0, -1, 0)]
	[InlineData (0, 90, 0, -1)]
	public void SavedSchemePushesTheBallInTheCameraHeading (int scheme, float heading, float x, float z)
	{
		GameObject ball = Level (scheme, heading);
		Vector3 push = Roll (ball);
		BallP control = ball.GetComponent<BallP> ();
		Assert.Equal (new[] { scheme == 0, scheme == 1, scheme == 2 }, new[] { control.Acs, control.Joystick, control.TouchControl });
		Assert.Equal (x, push.x, 3);
		Assert.Equal (z, push.z, 3);
	}

	[Fact]
	public void DisabledBallDoesNotPush ()
	{
		GameObject ball = Level (1, 0);
		// One step lets the ball start before it is disabled, and zeroing the velocity afterwards
		// drops any push from that step.
		Engine.Step (0.02f);
		ball.GetComponent<BallP> ().enabled = false;
		ball.rigidbody.velocity = Vector3.zero;
		Assert.Equal (Vector3.zero, Roll (ball));
	}

	[Fact]
	public void CameraTurnPausesTheTouchBallAndTheRigFollows ()
	{
		GameObject ball = Level (2, 0);
		Transform cam = Camera.main.transform;
		SmoothLookAt look = cam.gameObject.AddComponent<SmoothLookAt> ();
		look.target = ball.transform;
		look.Player = ball.GetComponent<BallP> ();
		look.RotSpeed = 9;
		TouchControll follow = cam.parent.gameObject.AddComponent<TouchControll> ();
		follow.FollowingObject = ball;
		follow.speed = 5;
		MovingControl moving = ball.AddComponent<MovingControl> ();
		Scene.Add<BoxCollider> (Scene.Make ("Ground"), new Vector3 (0, -1, 0)).size = new Vector3 (50, 1, 50);
		Engine.Step (0.02f);
		cam.SendMessage ("leftStart");
		Engine.Run (1);
		Assert.False (look.Player.enabled);
		Assert.InRange (cam.parent.eulerAngles.y, 270, 273);
		Assert.True (Vector3.Dot (cam.forward, (ball.transform.position - cam.position).normalized) > 0.99f);

		cam.SendMessage ("leftOver");
		Assert.True (look.Player.enabled);
		ball.rigidbody.velocity = new Vector3 (0, 0, 5);
		Engine.Run (0.5f);
		Assert.True (moving.isMoving);
		ball.rigidbody.velocity = Vector3.zero;
		Engine.Run (1);
		Assert.False (moving.isMoving);
		Assert.True (Vector3.Distance (cam.parent.position, ball.transform.position) < 0.1f);
	}

	[Fact]
	public void PressedButtonOpensTheBlock ()
	{
		Scene.Reset ();
		Scene.MainCamera ();
		GameObject ball = Scene.Player ();
		Button3D button = Scene.Add<Button3D> (Scene.Make ("Button"), new Vector3 (5, 0, 0));
		button.gameObject.AddComponent<BoxCollider> ().isTrigger = true;
		DisableBlock block = Scene.Add<DisableBlock> (Scene.Make ("Block"));
		block.Activation = button.gameObject;
		block.AnimationGameObjects = new[] { Scene.Make ("Gate", new Vector3 (20, 0, 0)) };
		Scene.Animated (block.AnimationGameObjects[0], "GateOpen", 0.5f);
		block.AnimationGameObjects[0].AddComponent<AudioSource> ();
		block.Bridge = new GameObject[0];
		Engine.Run (0.1f);
		Assert.False (block.Open);

		// At x 5 the ball overlaps the button's trigger, so the stub physics sends OnTriggerEnter
		// on the next step; until then the block must stay shut.
		ball.transform.position = new Vector3 (5, 0, 0);
		Engine.Run (0.1f);
		Assert.True (button.ON && block.Open);
		Assert.True (block.AnimationGameObjects[0].animation.isPlaying);
	}

	[Fact]
	public void ArcadePlayerAtOneHpGetsTheLoseScreen ()
	{
		Scene.Reset ();
		Scene.MainCamera ();
		GameObject ball = Scene.Player ();
		ball.GetComponent<Stats> ().Arcade = true;
		Engine.Step (0.02f);
		ball.GetComponent<Stats> ().HP = 1;
		Engine.Step (0.02f);
		Assert.True (ball.GetComponent<Stats> ().lose);
		Assert.True (ball.GetComponent<Fail_Lose> ().Interface_Lose[0].activeSelf);
		Assert.False (ball.GetComponent<BallP> ().enabled);
	}
}
