/*
 * Plays the Level_1_1 scene registered by Scenes and checks the tank, its buttons, shells,
 * turrets, camera and health through messages, contacts and timed runs. Helpers find objects by
 * path, send OnPress messages, and read state the assertions can see: the green channel of the
 * body material, the flash clones under a path, whether every wheel hinge motor is on, and which
 * mega bullet icons show. Took renames what it finds, so a later lookup of the same name matches
 * only a new clone.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The tank of a 3D level and its control buttons, played in the example's Level_1_1.
public class TankTests
{
	static void Level()
	{
		Host.Reset();
		Scenes.Register();
		Host.Load("Level_1_1");
		// Later timings count from the end of this 1.1 s run: for example, the first turret shell
		// appears between 1.9 and 2.05 s of level time.
		Host.Run(1.1f);
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	static void Press(string button, bool down = true) { Find(button).SendMessage("OnPress", down); }
	/// <summary>
	/// Press, one frame, release: the button is seen as down for exactly one frame.
	/// </summary>
	static void Tap(string button) { Press(button); Host.Frame(); Press(button, false); }
	static void Near(float want, float got, float tol = 0.01f) { Assert.InRange(got, want - tol, want + tol); }
	static void Near(Vector3 want, Vector3 got, float tol = 0.01f) { Assert.True((want - got).magnitude <= tol, want + " != " + got); }
	static Rigidbody Body { get { return Find("Player/Body").rigidbody; } }
	/// <summary>
	/// Green channel of the body material: it reads 1 at full health and drops with hits, so it
	/// serves as the damage tint.
	/// </summary>
	static float Tint { get { return Find("Player").GetComponent<Player_3D_3_CS>().body_mesh.material.color.g; } }
	static int Flashes(string under) { return Find(under).GetComponentsInChildren<Transform>().Count(t => t.name == "Shot_Flash(Clone)"); }
	/// <summary>
	/// All is true for an empty sequence, so Motors also reports true if Body has no hinge joints.
	/// </summary>
	static bool Motors() { return Find("Player/Body").GetComponentsInChildren<HingeJoint>().All(j => j.useMotor); }
	static bool[] Icons() { return new[] { 1, 2, 3 }.Select(i => Find("Mega_" + i).GetComponent<MegaBulletsGUI_CS>().bullet.activeSelf).ToArray(); }

	/// <summary>
	/// Renaming to seen means the next Find with the same name returns only a newly spawned object.
	/// </summary>
	static GameObject Took(string name)
	{
		GameObject go = Find(name);
		Assert.NotNull(go);
		go.name = "seen";
		return go;
	}

	/// <summary>
	/// A bare object at x on the x axis, with a Collider and, unless body is false, a Rigidbody.
	/// </summary>
	static GameObject Thing(string name, Transform parent, float x, bool body = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, 0f, 0f);
		go.AddComponent<Collider>();
		if (body) go.AddComponent<Rigidbody>();
		return go;
	}

	[Fact]
	public void ControlButtonSendsMovesEveryFrameAndOtherCallsOncePerPressAfterReload()
	{
		Level();
		// While Button_Right is held, the motors run every frame; one frame after release they are
		// off.
		Press("Button_Right");
		for (int i = 0; i < 3; i++) { Host.Frame(); Assert.True(Motors()); }
		Press("Button_Right", false);
		Host.Frame();
		Assert.False(Motors());

		// A held fire press fires only once within 2 s, unlike the move button.
		Press("Button_Fire_1");
		Host.Run(2f);
		Assert.Equal(1, Flashes("Player/Body"));
		Press("Button_Fire_1", false);
		Tap("Button_Fire_1");
		// A press right after a tap is expected to fire only once the cooldown ends, between 1.45
		// and 1.55 s later.
		Press("Button_Fire_1");
		Host.Run(1.45f);
		Assert.Equal(2, Flashes("Player/Body"));
		Host.Run(0.1f);
		Assert.Equal(3, Flashes("Player/Body"));

		Press("Button_Fire_1", false);
		// While inactive, presses are ignored; turning the button back on does not fire the press
		// made meanwhile, and a fresh tap fires.
		Find("Button_Fire_1").SendMessage("SetIsActive", false);
		Press("Button_Fire_1");
		Host.Run(2f);
		Find("Button_Fire_1").SendMessage("SetIsActive", true);
		Host.Frame();
		Assert.Equal(3, Flashes("Player/Body"));
		Tap("Button_Fire_1");
		Assert.Equal(4, Flashes("Player/Body"));

		Press("Button_Left");
		Host.Frame();
		// After SetIsDown, holding left no longer drives the motors, and fresh presses stay
		// ignored until SetIsActive true.
		Find("Button_Left").SendMessage("SetIsDown");
		Host.Frame();
		Animation glow = Find("Button_Left").AddComponent<Animation>();
		// A Glow state of length 1 is added so that Tutorial_2_Active has a clip it can start
		// playing.
		glow["Glow"].length = 1f;
		Find("Button_Left").SendMessage("Tutorial_2_Active");
		Assert.True(glow.isPlaying);
		Host.Frame();
		Assert.False(Motors());
		Find("Button_Left").SendMessage("SetIsDown");
		Press("Button_Left", false);
		Press("Button_Left");
		Host.Frame();
		Assert.False(Motors());
		Find("Button_Left").SendMessage("SetIsActive", true);
		Press("Button_Left", false);
		Press("Button_Left");
		Host.Frame();
		Assert.True(Motors());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SpawnerClonesTheSavedTankAfterOneSecondAndGoesAtThree()
	{
		// Saved value 0 must clone Tank_A and 2 must clone Tank_B, and the other prefab must never
		// be cloned.
		foreach ((int saved, string tank) in new[] { (0, "Tank_A"), (2, "Tank_B") })
		{
			Host.Reset();
			PlayerPrefs.SetInt("tank_selected", saved);
			Host.Build(() =>
			{
				GameObject spawner = new GameObject("Spawn");
				spawner.transform.position = new Vector3(5f, 2f, 0f);
				spawner.AddComponent<Start_Pos_CS>().players = new[] { Host.Prefab(new GameObject("Tank_A")).transform, Host.Prefab(new GameObject("Tank_B")).transform };
			});
			// The clone must appear between 0.98 and 1.03 s at the spawner's position, and the
			// spawner must be gone between 2.93 and 3.03 s.
			Host.Run(0.98f);
			Assert.Null(Find(tank + "(Clone)"));
			Host.Run(0.05f);
			Assert.Equal(new Vector3(5f, 2f, 0f), Find(tank + "(Clone)").transform.position);
			Assert.Null(Find((tank == "Tank_A" ? "Tank_B" : "Tank_A") + "(Clone)"));
			Host.Run(1.9f);
			Assert.NotNull(Find("Spawn"));
			Host.Run(0.1f);
			Assert.Null(Find("Spawn"));
		}
	}

	[Fact]
	public void TankSetUpAppliesUpgradesHidesMegaIconsAndCameraFollowsAndShakes()
	{
		Host.Reset();
		// Upgrade values are stored under keys built from the selected tank number, here
		// tank_1_health, tank_1_shield and tank_1_power.
		PlayerPrefs.SetInt("tank_selected", 1);
		PlayerPrefs.SetFloat("tank_1_health", 3f);
		PlayerPrefs.SetFloat("tank_1_shield", 2f);
		PlayerPrefs.SetFloat("tank_1_power", 4f);
		Scenes.Register();
		Host.Load("Level_1_1");
		Host.Run(1.1f);
		Assert.NotNull(Find("Player"));
		Assert.Null(Find("Tank_1(Clone)"));
		Assert.Equal(new[] { false, false, false }, Icons());

		Transform cam = Find("Main Camera").transform;
		// With the body at y = 5 the camera settles within 3 s near (0, 8.5, -13), 3.5 above the
		// body, the same offset the gravity test sees at y = 0.
		Find("Player/Body").transform.position = new Vector3(0f, 5f, 0f);
		Host.Run(3f);
		Near(new Vector3(0f, 8.5f, -13f), cam.position, 0.05f);
		Quaternion still = cam.rotation;
		// The seed makes the shake repeatable, so the rotation is sure to differ after ApplyDamage
		// 13; the tint then reads 0.9.
		UnityEngine.Random.seed = 1;
		Find("Player").SendMessage("ApplyDamage", 13f);
		Host.Frame();
		Assert.True(Math.Abs(still.x - cam.rotation.x) + Math.Abs(still.y - cam.rotation.y) > 1e-4f);
		Near(0.9f, Tint);

		Assert.Null(Find("Player/Body/ModBody/TankShield"));
		// AddShield 1 creates the TankShield child, which is still active at 11.9 s and off by
		// 12.1 s.
		Find("Player").SendMessage("AddShield", 1);
		GameObject shield = Find("Player/Body/ModBody/TankShield");
		Host.Run(11.9f);
		Assert.True(shield.activeSelf);
		Host.Run(0.2f);
		Assert.False(shield.activeSelf);

		GameObject ring = Find("Player").transform.Find("Body/ModBody/GravityRing_2").gameObject;
		string[] buttons = { "Button_Fire_1", "Button_Fire_2", "Button_Gravity" };
		// Pressing both cannons and gravity in one frame fires two shells and turns the ring on;
		// 0.9 s later a second round turns the ring off in that same frame, while the flash count
		// reaches 4 only within the next 0.35 s.
		foreach (string b in buttons) Press(b);
		Host.Frame();
		foreach (string b in buttons) Press(b, false);
		Assert.Equal(2, Flashes("Player/Body"));
		Assert.True(ring.activeSelf);
		Host.Run(0.9f);
		foreach (string b in buttons) Press(b);
		Host.Frame();
		Assert.False(ring.activeSelf);
		Assert.Equal(2, Flashes("Player/Body"));
		Host.Run(0.35f);
		Assert.Equal(4, Flashes("Player/Body"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DrivingRunsTheWheelMotorsFacesTheWayAndPushesOnTheGround()
	{
		Level();
		Transform mod = Find("Player/Body/ModBody").transform;
		HingeJoint wheel = Find("Player/Body/Wheel_Rear/Wheel_Rear_Sx").GetComponent<HingeJoint>();
		// Left starts the motors at target 1300 with force 0.05 and turns ModBody to 180 about y,
		// without yet pushing the body.
		Press("Button_Left");
		Host.Frame();
		Assert.True(Motors());
		Assert.Equal(1300f, wheel.motor.targetVelocity);
		Assert.Equal(0.05f, wheel.motor.force);
		Near(180f, mod.localEulerAngles.y);
		Assert.Equal(0f, Body.velocity.x);

		// A Stay contact of the front sensor with Map lets the push begin, giving a leftward
		// velocity beyond 0.04.
		Host.Contact(Find("Player/Body/Wheel_Front/Sensor_Front").collider, Find("Map").collider, "Stay");
		Host.Frame();
		Assert.True(Body.velocity.x < -0.04f);
		Press("Button_Left", false);
		Host.Frame();
		Assert.False(Motors());

		// With gravity reversed, a right tap keeps target 1300 and the 180 turn seen for left, yet
		// pushes the body to the right.
		Find("Player").SendMessage("Gravity_Reverse");
		Body.velocity = Vector3.zero;
		Tap("Button_Right");
		Assert.Equal(1300f, wheel.motor.targetVelocity);
		Near(180f, mod.localEulerAngles.y);
		Assert.True(Body.velocity.x > 0.04f);

		Rigidbody mod_body = mod.rigidbody;
		// RotLeft spins ModBody, and RotRight is expected to bring its angular velocity back to
		// zero.
		Find("Player").SendMessage("RotLeft");
		Assert.NotEqual(Vector3.zero, mod_body.angularVelocity);
		Find("Player").SendMessage("RotRight");
		Assert.Equal(Vector3.zero, mod_body.angularVelocity);
		// Gravity is reversed here, so the jump pushes down.
		Tap("Button_Jump");
		Host.Frame();
		Assert.True(mod_body.velocity.y < 0f);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ShellLeavesTheCannonAndExplodesOnWhatItHitsSparingThePlayer()
	{
		Level();
		// With the body at 2 on x, the shell must leave Cannon_Start with half that velocity, (1,
		// 0, 0).
		Body.velocity = new Vector3(2f, 0f, 0f);
		Tap("Button_Fire_1");
		GameObject shell = Find("Bullet_1(Clone)");
		Near(Find("Player/Body/ModBody/Cannon_Start").transform.position, shell.transform.position);
		Near(Body.velocity * 0.5f, shell.rigidbody.velocity);
		Assert.Equal(1, Flashes("Player/Body"));

		// Touching the player's own body must neither destroy the shell nor create an explosion.
		Host.Contact(shell.collider, Find("Player/Body").collider);
		Host.Frame();
		Assert.True(shell);
		Assert.Null(Find("Explosion(Clone)"));

		GameObject turret = Find("Turrets/Turret_1/Turret");
		Body.velocity = Vector3.zero;
		// Body at 8.7, shell at 9.2 and a turret hit: the explosion sits at 9.6, the turret is
		// flung along x at 5 / 1.4 * 0.6, about 2.143, its collider is removed and the body stays
		// still.
		Body.transform.position = new Vector3(8.7f, 0f, 0f);
		shell.transform.position = new Vector3(9.2f, 0f, 0f);
		Host.Contact(shell.collider, turret.collider);
		Host.Frame();
		Assert.False(shell);
		Near(new Vector3(9.6f, 0f, 0f), Find("Explosion(Clone)").transform.position);
		Near(5f / 1.4f * 0.6f, turret.rigidbody.velocity.x, 0.001f);
		Assert.Null(turret.collider);
		Assert.Equal(Vector3.zero, Body.velocity);
		// The explosion must last between 0.9 and 1.05 s and leave the tint at 1.
		Host.Run(0.9f);
		Assert.NotNull(Find("Explosion(Clone)"));
		Host.Run(0.15f);
		Assert.Null(Find("Explosion(Clone)"));
		Assert.Equal(1f, Tint);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void GravityShellSticksShowsItsRingAndLiftsBodiesForFiveSeconds()
	{
		Level();
		GameObject lift = null;
		Host.Build(() => lift = Thing("Lift", null, -15f).AddComponent<Gravity_Change_3D_CS>().gameObject);
		Tap("Button_Fire_2");
		Host.Frame();
		GameObject shell = Find("Bullet_2(Clone)");
		GameObject ring = shell.transform.Find("Gravity_Ring_2").gameObject;
		Assert.False(ring.activeSelf);
		Assert.Equal(1, Flashes("Player/Body"));

		// Within 2 s of contact at -15.5 the shell is parented to the lift, loses its rigidbody
		// and shows its ring, while the lift stops using gravity and rises at about 18.
		shell.transform.position = new Vector3(-15.5f, 0f, 0f);
		Host.Contact(shell.collider, lift.collider);
		Host.Run(2f);
		Assert.Same(lift.transform, shell.transform.parent);
		Assert.True(ring.activeSelf);
		Assert.Null(shell.rigidbody);
		Assert.False(lift.rigidbody.useGravity);
		Near(18f, lift.rigidbody.velocity.y, 0.3f);
		// The shell goes between 4.9 and 5.05 s; then the lift's upward velocity no longer changes
		// and gravity is back on.
		Host.Run(2.9f);
		Assert.True(shell);
		Host.Run(0.15f);
		Assert.False(shell);
		float rise = lift.rigidbody.velocity.y;
		Host.Run(0.5f);
		Assert.Equal(rise, lift.rigidbody.velocity.y);
		Assert.True(lift.rigidbody.useGravity);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MegaBulletsFireFirstAndTheIconsCountDown()
	{
		Level();
		GameObject item = null;
		Host.Build(() =>
		{
			Transform fx = Host.Prefab(new GameObject("Fx")).transform;
			item = Thing("Mega_Item", null, -20f, false);
			item.collider.isTrigger = true;
			MegaBullet_3D_CS mega = item.AddComponent<MegaBullet_3D_CS>();
			mega.coinGetPrefab = mega.effect = fx;
		});
		// Touching the trigger item must arm three mega bullets, with every icon showing.
		Host.Contact(Find("Player/Body").collider, item.collider);
		Host.Frame();
		Assert.Equal(new[] { true, true, true }, Icons());
		// Each tap fires a MegaBullet_1 instead of Bullet_1, and the icons switch off from the
		// third down; the 1.5 s wait gives the cannon time to fire again.
		for (int left = 2; left >= 0; left--)
		{
			Tap("Button_Fire_1");
			Took("MegaBullet_1(Clone)");
			Assert.Null(Find("Bullet_1(Clone)"));
			Assert.Equal(new[] { left > 0, left > 1, false }, Icons());
			Host.Run(1.5f);
		}
		Tap("Button_Fire_1");
		Assert.Null(Find("MegaBullet_1(Clone)"));
		Assert.NotNull(Find("Bullet_1(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void GravityReverseFlipsThePartsRingAndCameraAndAgainRestores()
	{
		Level();
		GameObject player = Find("Player");
		GameObject ring = player.transform.Find("Body/ModBody/GravityRing_2").gameObject;
		Transform cam = Find("Main Camera").transform;
		ConstantForce[] parts = player.GetComponentsInChildren<ConstantForce>();
		// Five ConstantForce parts; each tap sets every part's y force to +9 or -9, shows the ring
		// only at +9, and after 3 s leaves the camera at y = -down / 9 * 3.5, so -3.5 and then
		// 3.5.
		Assert.Equal(5, parts.Length);
		foreach (float down in new[] { 9f, -9f })
		{
			Tap("Button_Gravity");
			Assert.All(parts, p => Assert.Equal(down, p.force.y));
			Assert.Equal(down > 0f, ring.activeSelf);
			Host.Run(3f);
			Near(-down / 9f * 3.5f, cam.position.y, 0.05f);
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TurretsFireEveryTwoSecondsAndEnemyShellsExplodeOnHitsAndShields()
	{
		Level();
		Host.Run(0.8f);
		Assert.Null(Find("Enemy_Bullet(Clone)"));
		Host.Run(0.15f);
		GameObject shell = Took("Enemy_Bullet(Clone)");
		Assert.Equal(1, Flashes("Turrets/Turret_1/Turret/Body"));

		// An enemy shell hitting the body at -19 explodes at -19.5, and a frame later the tint is
		// 1 - 10 / 1.5 / 100, about 0.9333.
		shell.transform.position = new Vector3(-19f, 0f, 0f);
		Host.Contact(shell.collider, Find("Player/Body").collider);
		Host.Frame();
		Assert.False(shell);
		Near(new Vector3(-19.5f, 0f, 0f), Find("Explosion(Clone)").transform.position);
		Host.Frame();
		Near(1f - 10f / 1.5f / 100f, Tint, 0.002f);

		GameObject guard = null;
		// A trigger tagged PlayerShield at x = 30 makes the next turret shell, due within 2 s,
		// explode at the shield's own position.
		Host.Build(() => { guard = Thing("Guard", null, 30f, false); guard.tag = "PlayerShield"; guard.collider.isTrigger = true; });
		Host.Run(2f);
		shell = Took("Enemy_Bullet(Clone)");
		shell.transform.position = new Vector3(30f, 0f, 0f);
		Host.Contact(shell.collider, guard.collider);
		Host.Frame();
		Assert.False(shell);
		Near(new Vector3(30f, 0f, 0f), Find("Explosion(Clone)").transform.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TurretsBreakAtZeroHealthAndTheLastOneSavesTheTurretsGoal()
	{
		Level();
		GameObject turret = Find("Turrets/Turret_1/Turret");
		Transform expl = turret.GetComponent<Turret_3D_CS>().explosion;
		GameObject part = null, gear = null, chimney = null, launcher = null, idle = null;
		Gears_3D_2_CS cogs = null;
		Host.Build(() =>
		{
			part = Thing("Part", turret.transform, 10f);
			part.AddComponent<Turret_Sub_3D_CS>();
			part.rigidbody.isKinematic = true;
			gear = new GameObject("Gear");
			gear.transform.parent = turret.transform;
			gear.AddComponent<Gears_3D_CS>().gearRotation = new Vector3(0f, 0f, 90f);
			cogs = new GameObject("Gear_2").AddComponent<Gears_3D_2_CS>();
			cogs.transform.parent = turret.transform;
			cogs.gearRotation = new Vector3(0f, 0f, 90f);
			cogs.gear = new GameObject("Cog").transform;
			chimney = new GameObject("Chimney");
			chimney.transform.parent = turret.transform;
			chimney.AddComponent<ParticleEmitter>();
			chimney.AddComponent<Chimney_3D_CS>();
			foreach (string name in new[] { "Turret_2", "Turret_3" })
			{
				launcher = Thing("Launcher", new GameObject(name).transform, 15f);
				launcher.transform.parent.parent = Find("Turrets").transform;
				Turret_RocketLaunch_3D_CS rockets = launcher.AddComponent<Turret_RocketLaunch_3D_CS>();
				rockets.rocketActive = Host.Prefab(new GameObject("Rocket")).transform;
				rockets.rocketInactive = (idle = new GameObject("Rocket_Idle")).transform;
				idle.transform.parent = launcher.transform;
				rockets.rocketStart = launcher.transform;
				rockets.explosion = expl;
			}
		});
		// By 2.05 s a rocket has launched, the kinematic part's collider is disabled, and
		// Gears_3D_2_CS has taken its cog as a child and turned.
		Host.Run(2.05f);
		Assert.NotNull(Find("Rocket(Clone)"));
		Assert.False(part.collider.enabled);
		Assert.Same(cogs.transform, cogs.gear.parent);
		Assert.NotEqual(0f, cogs.transform.rotation.z);

		Quaternion turning = gear.transform.rotation;
		// 6 damage leaves the turret standing but stops the gear; 1 more breaks it: collider gone,
		// explosion at the turret, part released to fall, chimney no longer emitting, and the goal
		// still 0.
		turret.SendMessage("ApplyExplosion", 6f);
		Host.Frame();
		Assert.NotNull(turret.collider);
		Quaternion stopped = gear.transform.rotation;
		Assert.NotEqual(turning.z, stopped.z);
		turret.SendMessage("ApplyExplosion", 1f);
		Host.Frame();
		Assert.Null(turret.collider);
		Near(turret.transform.position, Find("Explosion(Clone)").transform.position);
		Assert.True(part.collider.enabled);
		Assert.False(part.rigidbody.isKinematic);
		Assert.False(chimney.particleEmitter.emit);
		Assert.Equal(0, PlayerPrefs.GetInt("Level_1_1_turrets"));
		// The wreck of Turret_1 must still exist 1.9 s after breaking and be gone about 0.1 s
		// later.
		Host.Run(1.9f);
		Assert.Equal(stopped.z, gear.transform.rotation.z);
		Assert.NotNull(Find("Turret_1"));

		// Wrecks waiting to go do not count: the last of three turrets broken within 2 s saves the goal.
		Find("Turrets/Turret_2/Launcher").SendMessage("ApplyExplosion", 7f);
		Assert.Equal(0, PlayerPrefs.GetInt("Level_1_1_turrets"));
		// After the loop, launcher and idle refer to the Turret_3 pieces; breaking that launcher
		// removes its idle rocket and saves the goal as 1.
		launcher.SendMessage("ApplyExplosion", 7f);
		Host.Frame();
		Assert.False(idle);
		Assert.Null(launcher.collider);
		Assert.Equal(1, PlayerPrefs.GetInt("Level_1_1_turrets"));
		Host.Run(0.1f);
		Assert.Null(Find("Turret_1"));
		Host.Run(2f);
		Assert.Null(Find("Turret_3"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HitsLowerHealthUnlessShieldedTintPulsesAndAtZeroTheTankDies()
	{
		Level();
		PlayerPrefs.SetInt("coins", 5);
		GameObject body = Find("Player/Body");
		// The shield absorbs 50 damage and keeps the tint at 1; after 10.1 s it is gone, and a 30
		// explosion then pulses the tint between 0.7 and 1 over the next 60 frames.
		Find("Player").SendMessage("AddShield", 1);
		body.SendMessage("ApplyDamage", 50f);
		Host.Frame();
		Assert.Equal(1f, Tint);
		Host.Run(10.1f);
		body.SendMessage("ApplyExplosion", 30f);
		float low = 1f, high = 0f;
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			low = Math.Min(low, Tint);
			high = Math.Max(high, Tint);
		}
		Near(0.7f, low, 0.001f);
		Near(1f, high, 0.001f);

		// 2 coins join the 5 saved; 80 more damage then destroys Player, places an explosion at
		// the body's x and y with z 0, stores 7 coins, and TapToRestart appears a frame later.
		Find("Player").SendMessage("AddCoin", 2);
		body.SendMessage("ApplyDamage", 80f);
		Vector3 at = body.transform.position;
		Host.Frame();
		Assert.Null(Find("Player"));
		Near(new Vector3(at.x, at.y, 0f), Find("Explosion(Clone)").transform.position);
		Assert.Equal(7, PlayerPrefs.GetInt("coins"));
		Host.Frame();
		Assert.NotNull(Find("TapToRestart"));
		Assert.Empty(Host.Errors);
	}
}
