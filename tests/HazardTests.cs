/*
 * Exercises the hazards against the ball that Scene.Player builds: bombs and the machine that
 * spawns them, a rolling attractor, the fall-out height, the laser arm, the saw and the tesla
 * coil. Level resets the scene and adds a main camera, and unless floor is false it also adds a
 * wide floor whose top face sits at y -1.5. MakeBomb wires up a bomb that chases within 8 units
 * and deals 30 damage. Tests read HP from Stats and the hit overlay's sprite name from the object
 * tagged Hit.
 */
using UnityEngine;
using Xunit;

public class HazardTests
{
	static GameObject Level (Vector3 at, float hp = 100, bool floor = true)
	{
		Scene.Reset ();
		Scene.MainCamera ();
		if (floor) Scene.Make ("Floor", new Vector3 (0, -2, 0)).AddComponent<BoxCollider> ().size = new Vector3 (100, 1, 100);
		return Scene.Player (at, hp);
	}

	static Bomb MakeBomb (GameObject player, Vector3 at, string tag = "Bomb")
	{
		GameObject go = Scene.Make ("Bomb", at, null, tag);
		go.AddComponent<SphereCollider> ();
		go.AddComponent<Rigidbody> ();
		go.AddComponent<MeshRenderer> ().materials = Scene.Materials (2);
		Bomb b = go.AddComponent<Bomb> ();
		b.Player = player.transform;
		b.MinDist = 8;
		b.speed = 20;
		b.Damage = 30;
		b.radius = b.power = 3;
		b.Collisions = new[] { "Player", "Wall" };
		b.Status = new[] { Color.white, Color.red };
		b.mask = 1;
		b.GroundDistance = 1;
		b.explo = Scene.Make ("Blast", at, null, "Effect").AddComponent<ParticleSystem> ();
		b.explo.gameObject.AddComponent<AudioSource> ();
		b.explo.gameObject.SetActive (false);
		return b;
	}

	static float HP (GameObject ball) { return ball.GetComponent<Stats> ().HP; }

	static string Overlay () { return GameObject.FindGameObjectWithTag ("Hit").GetComponent<HitDark> ().panel.spriteName; }


	[Fact]
	public void MachineBombsChaseExplodeAndRefill ()
	{
		GameObject ball = Level (new Vector3 (0, 0, 20));
		Bomb prefab = MakeBomb (ball, Vector3.zero);
		// The prefab is deactivated so it stays idle, and the stub's Instantiate activates each
		// clone regardless.
		prefab.gameObject.SetActive (false);
		EnemyMachine machine = Scene.Add<EnemyMachine> (Scene.Make ("Machine"), new Vector3 (0, 5, 0));
		Scene.Animated (machine.gameObject, "Spawn", 0.2f);
		machine.gameObject.AddComponent<AudioSource> ();
		machine.Enemy_or_Support = prefab.gameObject;
		machine.Player = ball;
		machine.MaxEnemys = 2;
		machine.Delay = 0.1f;
		Engine.Run (1);
		Assert.Equal (2, machine.CurrentAI.Count);
		Assert.Equal (Vector3.zero, machine.CurrentAI[1].velocity);

		// At z 6 both spawned bombs are within MinDist 8, and HP 40 is 100 minus two blasts of 30.
		ball.transform.position = new Vector3 (0, 0, 6);
		Engine.Run (0.8f);
		Assert.Equal (40, HP (ball));
		Assert.Equal ("Bomb", Overlay ());
		Assert.True (ball.rigidbody.velocity.z > 0);
		Assert.Equal (2, GameObject.FindGameObjectsWithTag ("Effect").Length);
		Assert.True (GameObject.FindGameObjectsWithTag ("Effect")[1].GetComponent<ParticleSystem> ().isPlaying);
		Assert.Empty (machine.CurrentAI);

		ball.transform.position = new Vector3 (0, 0, 20);
		Engine.Run (1);
		Assert.Equal (2, machine.CurrentAI.Count);
		// The expected 4 is the first two bombs plus the two that refill the emptied list.
		Assert.Equal (4, machine.EnemysCount);

		// Each bomb of a machine lights its own material.
		Transform near = machine.CurrentAI[0].transform;
		near.position = new Vector3 (0, near.position.y, 17);
		Engine.Step (0.02f);
		Assert.Equal (Color.red, near.renderer.materials[1].color);
		Assert.Equal (Color.white, machine.CurrentAI[1].renderer.materials[1].color);
	}

	[Theory]
	[InlineData ("Player", 100, 70)]
	[InlineData ("Player", 30, 0)]
	[InlineData ("Player", 50, 20)]
	[InlineData ("Wall", 100, 100)]
	public void BombDamagesOnlyThePlayerAndLeavesZeroAtOrBelowDamage (string hit, float hp, float left)
	{
		GameObject ball = Level (new Vector3 (0, 0, 6), hp);
		Bomb bomb = MakeBomb (ball, Vector3.zero);
		if (hit == "Wall") Scene.Make ("Wall", new Vector3 (0, 0, 3), null, "Wall").AddComponent<BoxCollider> ();
		Engine.Run (1);
		Assert.True (bomb == null);
		Assert.Equal (left, HP (ball));
	}

	[Fact]
	public void ActivatedBombExplodesASecondLaterWhileThePlayerIsFar ()
	{
		GameObject ball = Level (new Vector3 (0, 0, 20));
		Bomb bomb = MakeBomb (ball, Vector3.zero);
		// One step starts the bomb before Activation is called; with the ball at z 20, beyond
		// MinDist 8, the blast about a second later must leave HP untouched.
		Engine.Step (0.02f);
		bomb.Activation ();
		Engine.Run (1.1f);
		Assert.True (bomb == null);
		Assert.Equal (100, HP (ball));
	}

	[Theory]
	[InlineData (6, true, true)]
	[InlineData (20, true, false)]
	[InlineData (6, false, false)]
	public void BombChasesOnlyWhenNearAndGrounded (float z, bool floor, bool chases)
	{
		GameObject ball = Level (new Vector3 (0, 0, z), 100, floor);
		Bomb bomb = MakeBomb (ball, Vector3.zero);
		Engine.Run (0.2f);
		Assert.Equal (chases, bomb.rigidbody.velocity.z > 0);
		Assert.Equal (bomb.Status[chases ? 1 : 0], bomb.renderer.materials[1].color);
	}

	[Theory]
	[InlineData (1, 5, 10)]
	[InlineData (0, 5, 2)]
	[InlineData (2, 5, 50)]
	[InlineData (1, 11, 0)]
	public void RollerIsDrawnToItsTargetWithinTen (int type, float distance, float force)
	{
		GameObject ball = Level (new Vector3 (0, 0, distance));
		GameObject roller = Scene.Make ("Roller");
		roller.AddComponent<Rigidbody> ();
		roller.AddComponent<AudioSource> ();
		EnemyRoll roll = roller.AddComponent<EnemyRoll> ();
		Scene.Set (roll, "objectOfAttraction", ball.transform);
		Scene.Set (roll, "attractionType", type);
		Scene.Set (roll, "attractionStrength", 10f);
		Engine.Step (0.1f);
		Assert.Equal (force * 0.1f, roller.rigidbody.velocity.z, 4);
	}

	[Theory]
	[InlineData (-9.9f, false)]
	[InlineData (-10, true)]
	public void FallenEnemyGoesAtMinusTen (float y, bool gone)
	{
		Scene.Reset ();
		EnemyFallDown enemy = Scene.Add<EnemyFallDown> (Scene.Make ("Roller"), new Vector3 (0, y, 0));
		Engine.Step (0.02f);
		Assert.Equal (gone, enemy == null);
	}

	static Laser MakeLaser (GameObject ball)
	{
		GameObject arm = Scene.Make ("Arm", new Vector3 (0, -1, 0));
		MoveAB move = arm.AddComponent<MoveAB> ();
		move.Once = true;
		move.pointB = Scene.Make ("B");
		move.speed = 0.2f;
		// The laser hangs from the arm, which MoveAB carries once toward pointB; the arm is
		// expected at the origin when extended and back at y -1 when not.
		Laser laser = Scene.Make ("Laser", new Vector3 (0, -1, 0), arm.transform).AddComponent<Laser> ();
		laser.gameObject.AddComponent<AudioSource> ();
		laser.gameObject.AddComponent<LineRenderer> ();
		laser.MovingObj = arm;
		laser.distance = 20;
		laser.speed = 90;
		laser.LayerMaskLaser = -1;
		laser.pointer = Scene.Make ("Pointer");
		laser.pointer.AddComponent<AudioSource> ();
		laser.Player = ball;
		laser.EnergySphere = ball.GetComponent<Stats> ().EnergyBall;
		laser.damageSpeed = 10;
		laser.minDistance = 8;
		return laser;
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void LaserExtendsWhenNearThenDrainsHp (bool pointer)
	{
		GameObject ball = Level (new Vector3 (0, 0, 9));
		Laser laser = MakeLaser (ball);
		if (!pointer) laser.pointer = null;
		Engine.Run (0.5f);
		Assert.Equal (new Vector3 (0, -1, 0), laser.MovingObj.transform.position);

		ball.transform.position = new Vector3 (0, 0, 6);
		Engine.Run (0.1f);
		Assert.Equal (Vector3.zero, laser.lRender.GetPosition (1));
		Engine.Run (0.5f);
		Assert.Equal (Vector3.zero, laser.MovingObj.transform.position);
		Assert.Equal (new Vector3 (0, 0, 5.5f), laser.lRender.GetPosition (1));
		Assert.InRange (HP (ball), 96, 98);
		Assert.Equal ("Laser", Overlay ());

		ball.transform.position = new Vector3 (0, 0, 9);
		Engine.Run (0.5f);
		Assert.Equal (new Vector3 (0, -1, 0), laser.MovingObj.transform.position);
		Assert.False (laser.lRender.enabled);
	}

	[Theory]
	[InlineData ("Bomb")]
	[InlineData ("Quad")]
	public void LaserSetsOffBombsAndSweepsOverTheQuad (string target)
	{
		GameObject ball = Level (new Vector3 (5, 0, 0));
		Laser laser = MakeLaser (ball);
		Object hit = target == "Quad" ? Scene.Make ("Quad", new Vector3 (0, 0, 6)).AddComponent<BoxCollider> () : MakeBomb (ball, new Vector3 (0, 0, 6));
		Engine.Run (0.6f);
		Assert.Equal (target == "Bomb", hit == null);
		Assert.Equal (target == "Quad", laser.transform.forward.x > 0);
		Assert.Equal (100, HP (ball));
	}

	[Fact]
	public void SawCutsTenOnContactThenOnePerSecond ()
	{
		GameObject ball = Level (Vector3.zero);
		Scene.Add<Saw> (Scene.Make ("Saw"), new Vector3 (0, 0, 3)).gameObject.AddComponent<BoxCollider> ();
		Engine.Step (0.02f);
		ball.transform.position = new Vector3 (0, 0, 2);
		Engine.Step (0.02f);
		// Contact costs 10 at once, then about 1 more over the following second, compared to three
		// decimals.
		Assert.Equal (90, HP (ball));
		Engine.Run (1);
		Assert.Equal (89, HP (ball), 3);
	}

	[Theory]
	[InlineData ("Bomb", 1.5f, false)]
	[InlineData ("Bomb", 3, true)]
	[InlineData ("Magnetto", 1, false)]
	public void TeslaStrikesTheNearestOfTwo (string tag, float distance, bool player)
	{
		GameObject ball = Level (new Vector3 (0, 0, 2), 100, false);
		Bomb other = MakeBomb (ball, new Vector3 (0, 0, -distance), tag);
		Tesla tesla = Scene.Add<Tesla> (Scene.Make ("Tesla"));
		tesla.gameObject.AddComponent<SphereCollider> ().isTrigger = true;
		tesla.GetComponent<SphereCollider> ().radius = 4;
		tesla.Delay = 0.1f;
		tesla.dmg = 15;
		tesla.Bold = Scene.Make ("Bold").AddComponent<ParticleSystem> ();
		tesla.DmgElectro = Scene.Make ("Spark").AddComponent<ParticleSystem> ();
		tesla.LookAtPivot = Scene.Make ("Pivot");
		tesla.ShockWave = Scene.Make ("Wave").AddComponent<MeshRenderer> ();
		tesla.ColorsWave = new[] { Color.black, Color.blue };
		Engine.Run (0.2f);
		Assert.Equal (player ? ball.transform : other.transform, tesla.NearestTarget);
		Assert.Equal (player ? 85 : 100, HP (ball));
		Assert.Equal (!player && tag == "Bomb", other.PreActivation);
		Assert.Equal (!player && tag == "Magnetto", other.speed < 0);
	}
}
