/*
 * Tests for the in-level gameplay objects: the 2D tank with its energy batteries, the turret, the
 * console, crates, doors and gravity zones, pickups and the exit, the three 3D tank variants with
 * their hearts, and the wheel mesh. Each test resets Host and builds its objects with Host.Build,
 * often through Tank2D or Tank3D, which assemble a tank from named parts the components look up.
 * It then sends the messages the game uses, such as Fire_1, ApplyDamage or TransportTo, or
 * simulates contacts and time. Finally it checks physics, transforms, battery sprites, ScoreFlash
 * messages and logged lines, and most tests end by requiring no errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherTanksTests
{
	static GameObject Obj(string name, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		// A parent is set only when one is given, so objects are otherwise created at the scene
		// root.
		if (parent != null) g.transform.parent = parent;
		return g;
	}

	static T Add<T>(string name, Transform parent = null) where T : Component { return Obj(name, parent).AddComponent<T>(); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Reads a battery's current sprite name, such as Battery_Full or Battery_Empty.
	/// </summary>
	static string Sprite(string battery) { return Find(battery).GetComponent<UISprite>().spriteName; }
	/// <summary>
	/// This is the most recent ScoreFlash message. Last throws if no message has been flashed yet.
	/// </summary>
	static string LastFlash() { return ScoreFlash.Instance.Messages.Last(); }

	/// <summary>
	/// Registers the object as a Host prefab and gives it a Rigidbody, so tests can read the
	/// velocity of the clones fired from it.
	/// </summary>
	static Rigidbody Prefab(string name) { return Host.Prefab(Obj(name)).AddComponent<Rigidbody>(); }

	/// <summary>
	/// Pickups and the exit need a trigger collider before Host.Contact can reach them.
	/// </summary>
	static T Trigger<T>(string name) where T : Component
	{
		T t = Add<T>(name);
		t.gameObject.AddComponent<Collider>().isTrigger = true;
		return t;
	}

	// A tank part: tagged Player, with its own body, collider and gravity (Player_SubObj_CS).
	static Transform Part(string name, Transform parent)
	{
		GameObject g = Obj(name, parent);
		g.tag = "Player";
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>();
		g.AddComponent<Player_SubObj_CS>();
		return g.transform;
	}

	static void Tank2D()
	{
		// Builds the 2D tank from these parts: a Battery prefab that Energy_CS clones, General_CS,
		// and a tank with shell and explosion prefabs. Its Body part carries the named children
		// the tests look up, and two wheel parts with hinge joints hang under it. The tank is
		// built as "Tank", but tests later expect to find it as "Player".
		Host.Build(() =>
		{
			GameObject battery = Host.Prefab(Obj("Battery"));
			battery.AddComponent<UISprite>();
			battery.AddComponent<Battery_CS>();
			Add<Energy_CS>("Energy").batt = battery.transform;
			Add<General_CS>("General");
			Player_CS tank = Add<Player_CS>("Tank");
			tank.bullet_1 = Prefab("Shell_1");
			tank.explosionPrefab = Host.Prefab(Obj("Blast")).AddComponent<Explosion_1_CS>().transform;
			Transform body = Part("Body", tank.transform);
			body.gameObject.AddComponent<AudioSource>();
			foreach (string n in new[] { "Cannon_Start", "Gravity_Ring", "Damage_Cloud" }) Obj(n, body);
			Part("Wheel_Rear", body).gameObject.AddComponent<HingeJoint>();
			Part("Wheel_Front", body).gameObject.AddComponent<HingeJoint>();
		});
	}

	[Fact]
	public void Tank2DShowsItsEnergyOnTheBatteriesFiresFlipsGravityAndIsTransported()
	{
		Host.Reset();
		Tank2D();
		Host.Frame();
		GameObject tank = Find("Player");
		Transform body = tank.transform.FindChild("Body"), ring = body.FindChild("Gravity_Ring");
		// After one frame, Energy holds six battery clones, Battery_0 to Battery_5.
		Assert.Equal(6, Find("Energy").transform.childCount);

		// Fire_1 gives the shell half the body's velocity, so 4 becomes 2. It also costs one
		// energy: Battery_5 goes empty while Battery_4 stays full.
		body.rigidbody.velocity = new Vector3(4, 0, 0);
		tank.SendMessage("Fire_1");
		Assert.Equal(new Vector3(2, 0, 0), Find("Shell_1(Clone)").rigidbody.velocity);
		Assert.Equal("-1 Energy!", LastFlash());
		Assert.Equal("Battery_Full", Sprite("Battery_4"));
		Assert.Equal("Battery_Empty", Sprite("Battery_5"));

		// Gravity_Reverse flips the constant force on the body and the wheels from -9 to 9, shows
		// the ring, and costs one more energy, emptying Battery_4. The second reverse restores -9
		// and hides the ring.
		tank.SendMessage("Gravity_Reverse");
		Assert.Equal(9f, body.constantForce.force.y);
		Assert.Equal(9f, body.FindChild("Wheel_Rear").constantForce.force.y);
		Assert.True(ring.gameObject.activeSelf);
		Assert.Equal("Battery_Empty", Sprite("Battery_4"));
		tank.SendMessage("Gravity_Reverse");
		Assert.Equal(-9f, body.constantForce.force.y);
		Assert.False(ring.gameObject.activeSelf);
		Assert.Equal("Battery_Full", Sprite("Battery_3"));

		// A reverse that is left alone reverts on its own between 9.9 s and 10.1 s.
		tank.SendMessage("Gravity_Reverse");
		Host.Run(9.9f);
		Assert.Equal(9f, body.constantForce.force.y);
		Host.Run(0.2f);
		Assert.Equal(-9f, body.constantForce.force.y);
		Assert.False(ring.gameObject.activeSelf);

		// AddEnergy, sent to a body part, refills Battery_5. ReduceEnergy with 8, more than the
		// six batteries, empties everything down to Battery_0.
		body.SendMessage("AddEnergy");
		Assert.Equal("Battery_Full", Sprite("Battery_5"));
		Find("Energy").SendMessage("ReduceEnergy", 8);
		Assert.Equal("Battery_Empty", Sprite("Battery_0"));
		body.SendMessage("TransportTo", new Vector3(5, 6, 0));
		Assert.Equal(new Vector3(5, 6, 0), body.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Tank2DHitsWithinASecondCostHealthAndItsDeathRestartsTheLevel()
	{
		Host.Reset();
		// The tank is built as a scene so that its death can reload it.
		Host.AddScene("Level_2D", Tank2D);
		Host.Load("Level_2D");
		Host.Frame();
		Transform body = Find("Body").transform;
		// A hit shows the damage cloud for about a second.
		body.SendMessage("ApplyDamage", 3f);
		Host.Frame();
		Assert.True(body.FindChild("Damage_Cloud").gameObject.activeSelf);
		Host.Run(1.1f);
		Assert.False(body.FindChild("Damage_Cloud").gameObject.activeSelf);
		// Neither the first hit nor the one made after the cloud clears flashes a message. A
		// second hit in the same instant then flashes 94%.
		body.SendMessage("ApplyDamage", 3f);
		Assert.Empty(ScoreFlash.Instance.Messages);
		body.SendMessage("ApplyDamage", 3f);
		Assert.Equal("94%", LastFlash());

		// An explosion on a wheel part adds no message, while the same explosion on the body
		// flashes 87%.
		body.FindChild("Wheel_Rear").SendMessage("ApplyExplosion", 7.9f);
		Assert.Single(ScoreFlash.Instance.Messages);
		body.SendMessage("ApplyExplosion", 7.9f);
		Assert.Equal("87%", LastFlash());

		// A fatal hit spawns the blast at z -2 and removes the Player on the next frame. About 4 s
		// later, Level_2D is loaded a second time.
		body.SendMessage("ApplyDamage", 90f);
		Assert.Equal(new Vector3(0, 0, -2), Find("Blast(Clone)").transform.position);
		Host.Frame();
		Assert.Null(Find("Player"));
		Host.Run(4f);
		Assert.Equal(2, Host.Lines.Count(l => l == "[scene] Level_2D"));

		Host.Frame();
		// The rebuilt tank is killed as well, and 20 s later there is still no Player.
		Find("Player/Body").SendMessage("ApplyDamage", 99f);
		Host.Run(20f);
		Assert.Null(Find("Player"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TurretFiresEveryTwoSecondsAndBlastsPushBodiesAndBreakIt()
	{
		Host.Reset();
		Turret_CS turret = null;
		Transform gear = null;
		Host.Build(() =>
		{
			turret = Add<Turret_CS>("Turret");
			// The turret at x 0.9, the Crate at y 0.5 and the Bullet at y -0.5 all sit close to
			// the blast that is later added at the origin.
			turret.transform.position = new Vector3(0.9f, 0, 0);
			turret.gameObject.AddComponent<Collider>();
			turret.gameObject.AddComponent<Rigidbody>().isKinematic = true;
			turret.bullet_1 = Prefab("Turret_Shell");
			turret.explosion = Host.Prefab(Obj("Smoke")).AddComponent<Explosion_2_CS>().transform;
			Obj("Cannon_Start", Obj("Base", turret.transform).transform);
			Add<Turret_Sub_CS>("Barrel", turret.transform).gameObject.AddComponent<Rigidbody>().isKinematic = true;
			gear = Add<Gears_CS>("Gear", turret.transform).transform;
			Add<ParticleEmitter>("Chimney", turret.transform).gameObject.AddComponent<Chimney_CS>();
			foreach (string n in new[] { "Crate", "Bullet" })
			{
				GameObject g = Obj(n);
				g.AddComponent<Collider>();
				g.AddComponent<Rigidbody>();
				g.transform.position = new Vector3(0, n == "Crate" ? 0.5f : -0.5f, 0);
			}
			Find("Bullet").tag = "Player_Bullet";
		});
		// The first shot comes between 1.9 s and 2.1 s.
		Host.Run(1.9f);
		Assert.Null(Find("Turret_Shell(Clone)"));
		Host.Run(0.2f);
		Assert.NotNull(Find("Turret_Shell(Clone)"));

		// The first Explode pushes the Crate upward, leaves the Player_Bullet-tagged body still,
		// and the turret survives it. The second Explode brings the turret to 0%, which spawns
		// smoke, frees the barrel's body and stops the chimney.
		Explosion_1_CS blast = Add<Explosion_1_CS>("Blast");
		blast.SendMessage("Explode");
		Assert.True(Find("Crate").rigidbody.velocity.y > 0f);
		Assert.Equal(Vector3.zero, Find("Bullet").rigidbody.velocity);
		Assert.Null(Find("Smoke(Clone)"));
		blast.SendMessage("Explode");
		Assert.Equal("0%", LastFlash());
		Assert.NotNull(Find("Smoke(Clone)"));
		Assert.False(Find("Barrel").rigidbody.isKinematic);
		Assert.False(Find("Chimney").GetComponent<ParticleEmitter>().emit);
		// The gear no longer turns once the turret is broken, and its collider is removed. The
		// blast object is gone after about 1 s, and the turret and its smoke after about 2 s.
		float angle = gear.localEulerAngles.z;
		Host.Run(0.9f);
		Assert.Equal(angle, gear.localEulerAngles.z);
		Assert.Null(turret.collider);
		Assert.NotNull(Find("Blast"));
		Host.Run(0.2f);
		Assert.Null(Find("Blast"));
		Assert.NotNull(Find("Turret"));
		Host.Run(1f);
		Assert.Null(Find("Turret"));
		Assert.Null(Find("Smoke(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ConsoleBreaksUnderBlastsDropsItsWallsFreesItsPartsAndGoes()
	{
		Host.Reset();
		Consolle_CS console = null;
		Transform gear = null;
		Host.Build(() =>
		{
			console = Add<Consolle_CS>("Console");
			console.gameObject.AddComponent<Collider>();
			console.explosion = Host.Prefab(Obj("Smoke")).AddComponent<Explosion_2_CS>().transform;
			GameObject wall = Obj("Wall_1");
			Add<Energy_Wall_CS>("Energy_Wall", wall.transform);
			console.energy_wall = new[] { wall.transform };
			GameObject panel = Obj("Panel", console.transform);
			panel.AddComponent<Collider>();
			panel.AddComponent<Rigidbody>().isKinematic = true;
			Add<ParticleEmitter>("Chimney", console.transform).gameObject.AddComponent<Chimney_CS>();
			gear = Add<Gears_CS>("Gear", console.transform).transform;
		});
		// After one frame the panel collider is a trigger, while the console's own collider stays
		// solid.
		Host.Frame();
		Collider panelCollider = Find("Panel").collider;
		Assert.True(panelCollider.isTrigger);
		Assert.False(console.collider.isTrigger);
		float angle = gear.localEulerAngles.z;
		// Each explosion of 5 takes half the console's health, giving 50% and then 0%. The gear
		// turns while health remains and stops at 0%.
		console.SendMessage("ApplyExplosion", 5f);
		Assert.Equal("50%", LastFlash());
		Host.Frame();
		Assert.NotEqual(angle, gear.localEulerAngles.z);
		Assert.NotNull(Find("Energy_Wall"));

		console.SendMessage("ApplyExplosion", 5f);
		Assert.Equal("0%", LastFlash());
		angle = gear.localEulerAngles.z;
		Host.Frame();
		Assert.Equal(angle, gear.localEulerAngles.z);
		// At 0% the Energy_Wall child is removed but Wall_1 is kept. The panel becomes a free
		// solid body and the console's collider is removed, so a third blast adds no second 0%
		// message.
		Assert.Null(Find("Energy_Wall"));
		Assert.NotNull(Find("Wall_1"));
		Assert.False(panelCollider.isTrigger);
		Assert.False(panelCollider.rigidbody.isKinematic);
		Assert.False(Find("Chimney").GetComponent<ParticleEmitter>().emit);
		Assert.NotNull(Find("Smoke(Clone)"));
		Assert.Null(console.collider);
		console.SendMessage("ApplyExplosion", 5f);
		Assert.Equal("0%", LastFlash());
		Assert.Single(ScoreFlash.Instance.Messages, m => m == "0%");
		// The broken console object is removed between 1.9 s and 2.1 s later.
		Host.Run(1.9f);
		Assert.NotNull(Find("Console"));
		Host.Run(0.2f);
		Assert.Null(Find("Console"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void CratesSoundOrGoOffOnHardContactsDoorsLetTheMapPassAndGravityZonesLiftOneFrame()
	{
		Host.Reset();
		Host.Build(() =>
		{
			Add<Stuff_Obj_CS>("Crate").hit_sound = new AudioClip("thud");
			Add<Stuff_Explosive_Obj_CS>("Barrel").explosionPrefab = Host.Prefab(Obj("Blast")).AddComponent<Explosion_1_CS>().transform;
			Add<DoorVertical_CS>("Door");
			Add<Gravity_Change_CS>("Box").gameObject.AddComponent<Rigidbody>();
			// Crate, Barrel and Door are created by the Add calls above, so the ?? only creates
			// Rock. Every one of the four then gets a collider.
			foreach (string n in new[] { "Crate", "Barrel", "Door", "Rock" }) (Find(n) ?? Obj(n)).AddComponent<Collider>();
			Find("Rock").AddComponent<Rigidbody>();
			Find("Crate").AddComponent<Rigidbody>();
		});
		Collider crate = Find("Crate").collider, barrel = Find("Barrel").collider, rock = Find("Rock").collider;
		// Contacts at speeds 0.4 and 1 together log exactly one thud and set off neither the crate
		// nor the barrel.
		foreach (float speed in new[] { 0.4f, 1f })
		{
			rock.rigidbody.velocity = new Vector3(speed, 0, 0);
			Host.Contact(crate, rock);
			Host.Contact(barrel, rock);
		}
		Assert.Single(Host.Lines, l => l.StartsWith("[sound] thud"));
		Assert.Null(Find("Blast(Clone)"));
		// A contact at speed 3 sets off the barrel. The blast spawns at z -2 and pushes the rock
		// toward positive z, and the barrel is gone on the next frame.
		rock.rigidbody.velocity = new Vector3(0, -3, 0);
		Host.Contact(barrel, rock);
		Assert.Equal(-2f, Find("Blast(Clone)").transform.position.z);
		Assert.True(rock.rigidbody.velocity.z > 0f);
		Host.Frame();
		Assert.Null(Find("Barrel"));

		// With the crate tagged Map, two contacts with the Door add one more thud, making two in
		// total.
		crate.tag = "Map";
		crate.rigidbody.velocity = new Vector3(-1, 0, 0);
		Host.Contact(crate, Find("Door").collider);
		Host.Contact(crate, Find("Door").collider);
		Assert.Equal(2, Host.Lines.Count(l => l.StartsWith("[sound] thud")));

		Rigidbody box = Find("Box").rigidbody;
		// InvertGravity lifts the box for a single frame. Its y velocity becomes 9 × 1/60 with
		// gravity off, and gravity is back on the frame after.
		box.SendMessage("InvertGravity");
		Host.Frame();
		Assert.Equal(9f / 60f, box.velocity.y, 4);
		Assert.False(box.useGravity);
		Host.Frame();
		Assert.True(box.useGravity);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PickupsReachTheTankThroughItsPartsAndTheExitLeavesTheLevel()
	{
		Host.Reset();
		// An empty Load_Scene lets the exit's scene change complete.
		Host.AddScene("Load_Scene", () => { });
		Tank2D();
		Coin_CS coin = null;
		EnergyFlash_CS flash = null;
		Exit_CS exit = null;
		Host.Build(() =>
		{
			GameObject pickup = Host.Prefab(Obj("Coin_Get"));
			pickup.AddComponent<Coin_Get_CS>().hit_sound = new AudioClip("pickup");
			coin = Trigger<Coin_CS>("Coin");
			coin.coinGetPrefab = pickup.transform;
			flash = Trigger<EnergyFlash_CS>("EnergyFlash");
			flash.coinGetPrefab = pickup.transform;
			Trigger<Gem_CS>("Gem");
			exit = Trigger<Exit_CS>("Exit");
			exit.next_level = "Level_2";
			exit.part = Obj("Exit_Light", exit.transform).transform;
		});
		// Nothing sounds before any contact, and the exit light starts hidden.
		Host.Run(0.1f);
		Assert.DoesNotContain(Host.Lines, l => l.StartsWith("[sound]"));
		Assert.False(exit.part.gameObject.activeSelf);
		Collider body = Find("Body").collider;
		// Firing empties Battery_5 first, so the energy pickup's refill is visible.
		Find("Player").SendMessage("Fire_1");
		Assert.Equal("Battery_Empty", Sprite("Battery_5"));

		Host.Contact(body, flash.collider);
		Assert.Equal("Battery_Full", Sprite("Battery_5"));
		// The coin and the energy pickup each spawn a Coin_Get clone, which gives two pickup
		// sounds, while the Gem flashes Full Energy!. All three pickups are gone on the next
		// frame.
		Host.Contact(body, coin.collider);
		Host.Contact(body, Find("Gem").collider);
		Assert.Equal("Full Energy!", LastFlash());
		Host.Frame();
		Assert.Equal(2, Host.Lines.Count(l => l.StartsWith("[sound] pickup")));
		Assert.Null(Find("Coin"));
		Assert.Null(Find("EnergyFlash"));
		Assert.Null(Find("Gem"));

		// After 3 s the exit flashes EXIT. Touching it lights its part, and on the next frame
		// Level_2 is stored as loading_scene and Load_Scene is opened.
		Host.Run(3f);
		Assert.Equal("EXIT", LastFlash());
		Host.Contact(body, exit.collider);
		Assert.True(exit.part.gameObject.activeSelf);
		Host.Frame();
		Assert.Equal("Load_Scene", Application.loadedLevelName);
		Assert.Equal("Level_2", PlayerPrefs.GetString("loading_scene"));
		Assert.Empty(Host.Errors);
	}

	// The 3D tanks: Heart_1..5 on the HUD, "General_3D", "AudioList" under the tank, the body parts by name.
	static T Tank3D<T>(bool modBody) where T : MonoBehaviour
	{
		T tank = null;
		Host.Build(() =>
		{
			for (int i = 1; i <= 5; i++)
			{
				GameObject h = Obj("Heart_" + i);
				h.AddComponent<Animation>();
				h.AddComponent<Heart_CS_3D>();
				Add<ParticleSystem>("Heart_Reload", h.transform);
			}
			Add<General_3D_CS>("General_3D");
			Add<Camera>("Main Camera");
			tank = Add<T>("Tank");
			// dynamic lets one builder set the same-named prefab fields on each of the three tank
			// classes.
			dynamic d = tank;
			d.bullet_1 = Prefab("Shell_1");
			d.bullet_2 = Prefab("Shell_2");
			d.shot_expl = Host.Prefab(Obj("Muzzle")).transform;
			d.explosionPrefab = Host.Prefab(Obj("Blast")).AddComponent<Explosion_1_CS>().transform;
			d.chimneys = new ParticleSystem[0];
			Obj("AudioList", tank.transform);
			// With modBody, the cannon start, gravity ring and shield go under a ModBody child
			// that has its own Rigidbody. The damage cloud stays on Body for Player_3D_3_CS_copy
			// and follows ModBody for the other tanks.
			Transform body = Part("Body", tank.transform), mod = body;
			body.gameObject.AddComponent<AudioSource>();
			if (modBody)
			{
				mod = Obj("ModBody", body).transform;
				mod.gameObject.AddComponent<AudioSource>();
				mod.gameObject.AddComponent<Rigidbody>();
			}
			foreach (string n in new[] { "Cannon_Start", "Gravity_Ring", "TankShield" }) Obj(n, mod);
			Obj("Damage_Cloud", tank is Player_3D_3_CS_copy ? body : mod);
			// Each wheel is a plain holder with two hinge-jointed parts, _Dx and _Sx.
			foreach (string w in new[] { "Wheel_Rear", "Wheel_Front" })
			{
				Transform g = Obj(w, body).transform;
				Part(w + "_Dx", g).gameObject.AddComponent<HingeJoint>();
				Part(w + "_Sx", g).gameObject.AddComponent<HingeJoint>();
			}
		});
		return tank;
	}

	// RotRight undoes RotLeft, and a jump pushes the body up for its 0.4 s.
	static void RotatesBothWaysAndJumps(MonoBehaviour tank)
	{
		// The tank must have been built with modBody true, since the spin and jump are read from
		// ModBody.
		Rigidbody mod = tank.transform.FindChild("Body/ModBody").rigidbody;
		tank.SendMessage("RotLeft");
		Assert.NotEqual(Vector3.zero, mod.angularVelocity);
		tank.SendMessage("RotRight");
		Assert.Equal(Vector3.zero, mod.angularVelocity);
		tank.SendMessage("Jump");
		Host.Run(0.5f);
		Assert.True(mod.velocity.y > 0f);
	}

	[Fact]
	public void Tank3DHeartsDrainOneByOneAndTheLastEndsInDeath()
	{
		Host.Reset();
		PlayerPrefs.SetInt("tank_selected", 1);
		// With tank 1 saved at two hearts, Heart_3 is removed at start.
		PlayerPrefs.SetInt("Player_1_hearts", 2);
		PlayerPrefs.SetInt("Player_1_hearts_life", 50);
		Player_3D_CS tank = Tank3D<Player_3D_CS>(false);
		Host.Frame();
		Assert.Equal("Player", tank.name);
		Assert.Null(Find("Heart_3"));
		Transform body = tank.transform.FindChild("Body");
		body.rigidbody.velocity = new Vector3(4, 0, 0);
		tank.SendMessage("Fire_1");
		Assert.Equal(new Vector3(2, 0, 0), Find("Shell_1(Clone)").rigidbody.velocity);
		Assert.Equal(body, Find("Muzzle(Clone)").transform.parent);

		// A hit of 20 speeds Heart_2's beat up to 1.8. AddLife then plays its reload animation and
		// particles.
		body.SendMessage("ApplyDamage", 20f);
		Host.Run(0.1f);
		Animation heart = Find("Heart_2").animation;
		Assert.Equal(1.8f, heart["Heart_Beat"].speed, 3);
		tank.SendMessage("AddLife", 1);
		Assert.True(heart.IsPlaying("Heart_Reload"));
		Assert.True(heart.transform.FindChild("Heart_Reload").particleSystem.isPlaying);

		// Two hits of 50 each take one heart. The last heart destroys the Player and counts one
		// loss, while AudioList, built under the tank, outlives it.
		body.SendMessage("ApplyDamage", 50f);
		Host.Frame();
		Assert.Null(Find("Heart_2"));
		Assert.NotNull(Find("Player"));
		body.SendMessage("ApplyDamage", 50f);
		Host.Frame();
		Assert.Null(Find("Player"));
		Assert.NotNull(Find("Blast(Clone)"));
		Assert.NotNull(Find("AudioList"));
		Assert.Equal(1, PlayerPrefs.GetInt("lose_number"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Tank3DShieldBlocksHitsForTenSecondsAndTheTankIsTransportedAndExits()
	{
		Host.Reset();
		Player_3D_CS tank = Tank3D<Player_3D_CS>(false);
		Host.Frame();
		Transform body = tank.transform.FindChild("Body"), shield = body.FindChild("TankShield");
		Assert.False(shield.gameObject.activeSelf);
		// While the shield is up for about 10 s, a hit of 150 takes no heart. After it ends, the
		// same hit removes Heart_3.
		tank.SendMessage("AddShield", 1);
		body.SendMessage("ApplyDamage", 150f);
		Host.Run(9.9f);
		Assert.True(shield.gameObject.activeSelf);
		Assert.NotNull(Find("Heart_3"));
		Host.Run(0.2f);
		Assert.False(shield.gameObject.activeSelf);
		body.SendMessage("ApplyDamage", 150f);
		Host.Frame();
		Assert.Null(Find("Heart_3"));

		body.SendMessage("TransportTo", new Vector3(5, 6, 0));
		Assert.Equal(new Vector3(5, 6, 0), body.position);
		// Exit removes the Player without a death, and AudioList again survives.
		body.SendMessage("Exit");
		Host.Frame();
		Assert.Null(Find("Player"));
		Assert.NotNull(Find("AudioList"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Tank3D2FiresFlipsGravityForTenSecondsAndDiesOnItsLastHeart()
	{
		Host.Reset();
		Player_3D_2_CS tank = Tank3D<Player_3D_2_CS>(true);
		Host.Frame();
		Transform body = tank.transform.FindChild("Body"), mod = body.FindChild("ModBody");
		RotatesBothWaysAndJumps(tank);
		body.rigidbody.velocity = new Vector3(4, 0, 0);
		tank.SendMessage("Fire_2");
		Assert.Equal(new Vector3(2, 0, 0), Find("Shell_2(Clone)").rigidbody.velocity);

		tank.SendMessage("Gravity_Reverse");
		Assert.Equal(9f, body.FindChild("Wheel_Front/Wheel_Front_Sx").constantForce.force.y);
		Assert.True(mod.FindChild("Gravity_Ring").gameObject.activeSelf);
		Host.Run(9.9f);
		Assert.Equal(9f, body.constantForce.force.y);
		Host.Run(0.2f);
		Assert.Equal(-9f, body.constantForce.force.y);
		Assert.False(mod.FindChild("Gravity_Ring").gameObject.activeSelf);

		// Each hit of 100 takes one heart, first Heart_3 and then Heart_2, and shows the ModBody
		// damage cloud. The third hit kills the tank, with the blast at z 0 instead of the 2D
		// tank's -2.
		for (int lost = 3; lost >= 2; lost--)
		{
			body.SendMessage("ApplyDamage", 100f);
			Host.Frame();
			Assert.Null(Find("Heart_" + lost));
			Assert.True(mod.FindChild("Damage_Cloud").gameObject.activeSelf);
		}
		body.SendMessage("ApplyDamage", 100f);
		Host.Frame();
		Assert.Null(Find("Player"));
		Assert.Equal(0f, Find("Blast(Clone)").transform.position.z);
		Assert.Equal(1, PlayerPrefs.GetInt("lose_number"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void Tank3DCopyFiresItsMegaBulletsFirstReddensWithHitsAndDies()
	{
		Host.Reset();
		Player_3D_3_CS_copy tank = Tank3D<Player_3D_3_CS_copy>(true);
		// body_mesh is the renderer whose green channel is checked as damage builds up.
		tank.body_mesh = tank.gameObject.AddComponent<MeshRenderer>();
		tank.MegaBullet_1 = Prefab("Mega");
		Host.Frame();
		Transform body = tank.transform.FindChild("Body");
		RotatesBothWaysAndJumps(tank);
		// One megabullet replaces the next Fire_1's shell, and the following Fire_1 fires a normal
		// shell again.
		tank.SendMessage("MegaBullet", 1);
		tank.SendMessage("Fire_1");
		Assert.NotNull(Find("Mega(Clone)"));
		Assert.Null(Find("Shell_1(Clone)"));
		tank.SendMessage("Fire_1");
		Assert.NotNull(Find("Shell_1(Clone)"));

		tank.SendMessage("Gravity_Reverse");
		Assert.Equal(9f, body.constantForce.force.y);
		tank.SendMessage("Gravity_Reverse");
		Assert.Equal(-9f, body.constantForce.force.y);

		// Green falls to 0.9 after the first 10 damage and to 0.6 after 40 in total. Heart_3 and
		// then Heart_2 are lost along the way, and the fourth hit kills the tank.
		body.SendMessage("ApplyDamage", 10f);
		Host.Frame();
		Assert.Equal(0.9f, tank.body_mesh.material.color.g, 3);
		Assert.True(body.FindChild("Damage_Cloud").gameObject.activeSelf);
		body.SendMessage("ApplyDamage", 10f);
		Host.Frame();
		Assert.Null(Find("Heart_3"));
		body.SendMessage("ApplyDamage", 20f);
		Host.Frame();
		Assert.Null(Find("Heart_2"));
		Assert.Equal(0.6f, tank.body_mesh.material.color.g, 3);
		body.SendMessage("ApplyDamage", 20f);
		Host.Frame();
		Assert.Null(Find("Player"));
		Assert.Equal(1, PlayerPrefs.GetInt("lose_number"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WheelMeshFollowsItsWheelOnceStarted()
	{
		Host.Reset();
		Wheel_CS_3D wheel = null;
		Host.Build(() =>
		{
			wheel = Add<Wheel_CS_3D>("Wheel");
			wheel.wheel_mesh = Obj("Wheel_Mesh").transform;
		});
		// After the start frame, moving the wheel moves the mesh at once, without another frame.
		Host.Frame();
		wheel.transform.position = new Vector3(2, 1, 0);
		Assert.Equal(new Vector3(2, 1, 0), wheel.wheel_mesh.position);
	}
}
