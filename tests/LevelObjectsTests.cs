/*
 * Checks how pickups, hazards, breakable objects, doors, sensors, portals, platforms, the rescue,
 * arrow paths and pinch zoom act on the tank, each test in a fresh Level_1_1 run. Level returns
 * the tank's Player_3D_3_CS after the 1.1 s spawn wait, and extra objects are added inside
 * Host.Build. Obj and Template make trigger colliders and inactive prefabs for them. Private
 * counters such as health, coinsTot and megaBullets are read by reflection through Get, and sounds
 * are counted from the Host log by prefix. The arrow and EasyTouch tests build their own small
 * scenes after Host.Reset.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

// The level objects the tank meets in Level_1_1.
public class LevelObjectsTests
{
	static Player_3D_3_CS Level()
	{
		Host.Reset();
		Scenes.Register();
		Host.Load("Level_1_1");
		Host.Run(1.1f);
		return GameObject.Find("Player").GetComponent<Player_3D_3_CS>();
	}

	static Collider Body { get { return GameObject.Find("Player/Body").collider; } }
	static Collider Col(string name) { return GameObject.Find(name).collider; }
	/// <summary>
	/// Reads a private instance field by reflection; if GetField finds no such field it returns
	/// null and this line throws.
	/// </summary>
	static object Get(object o, string field) { return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
	/// <summary>
	/// The unboxing cast requires health to be a float.
	/// </summary>
	static float Health(Player_3D_3_CS p) { return (float)Get(p, "health"); }
	static bool Alive(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Counts by prefix, so '[sound] coin' also matches any longer line that starts with it.
	/// </summary>
	static int Count(string line) { return Host.Lines.FindAll(l => l.StartsWith(line)).Count; }

	/// <summary>
	/// Trigger by default; pass trigger false for solid objects such as the saw, mine and crate.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, bool trigger = true)
	{
		GameObject go = Scenes.Obj(name, parent, x, y);
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// Inactive template for prefab fields; the code under test spawns (Clone) copies of it.
	/// </summary>
	static Transform Template(string name, Transform parent = null)
	{
		GameObject go = Scenes.Obj(name, parent);
		go.SetActive(false);
		return go.transform;
	}

	[Fact]
	public void CoinsCountOnceTheChestAwardsItsCoinAndTheLastCoinSavesTheGoal()
	{
		Player_3D_3_CS p = Level();
		Transform coins = GameObject.Find("Coins").transform;
		// The banana reuses the level coin's pickup effect.
		Transform coinGet = GameObject.Find("Coin_1").GetComponent<Coin_3D_CS>().coinGetPrefab;
		Treasure_CS chest = null;
		Host.Build(() =>
		{
			Obj("Banana", coins).AddComponent<Banana_CS>().coinGetPrefab = coinGet;
			// The chest sits at x 3, with its coin under Coins at the same x.
			chest = Obj("Treasure", null, 3f).AddComponent<Treasure_CS>();
			chest.anim = chest.gameObject.AddComponent<Animation>();
			chest.anim["Open"].length = 0.4f;
			chest.part = chest.gameObject.AddComponent<ParticleSystem>();
			chest.coin = Scenes.Obj("Chest_Coin", coins, 3f).AddComponent<Coin_3D_Treasure_CS>();
			chest.coin.coinGetPrefab = Template("Coin_Get_Treasure");
			chest.coin.coinGetPrefab.gameObject.AddComponent<Coin_Get_Treasure_CS>().hit_sound = new AudioClip("chest");
		});
		UILabel label = GameObject.Find("CoinsCounter").GetComponent<CoinsCounter_CS>().text;
		Host.Frame();
		Assert.Equal("2", label.text);

		Host.Contact(Body, Col("Coin_1"));
		// A second tank collider touching the same coin must not count it again: coinsTot stays 1
		// and one coin sound plays.
		Host.Contact(GameObject.Find("Player/Body/Wheel_Front/Wheel_Front_Dx").collider, Col("Coin_1"));
		Host.Frame();
		Assert.Equal(1, (int)Get(p, "coinsTot"));
		// The label is not the collected total: it reads 3 after Coin_1, 2 after the banana and 1
		// after the chest coin.
		Assert.Equal("3", label.text);
		Assert.False(Alive("Coin_1"));
		Assert.Equal(1, Count("[sound] coin"));
		Assert.True(Alive("Coin_Get(Clone)"));
		Host.Run(3f);
		Assert.False(Alive("Coin_Get(Clone)"));

		// The banana lowers the label but adds nothing to coinsTot.
		Host.Contact(Body, Col("Banana"));
		Host.Frame();
		Assert.Equal("2", label.text);
		Assert.False(Alive("Banana"));
		Assert.Equal(1, (int)Get(p, "coinsTot"));

		// The chest opens inside the Contact call. Its coin starts at scale 0.3, and after 1.5 s
		// has risen to y 0.4 to 0.45 at scale 1.4 to 1.5.
		Host.Contact(Body, chest.collider);
		Assert.True(chest.anim.IsPlaying("Open") && chest.part.isPlaying);
		Transform coin = chest.coin.transform;
		Assert.Equal(0.3f, coin.localScale.x);
		Host.Run(1.5f);
		Assert.InRange(coin.position.y, 0.4f, 0.45f);
		Assert.InRange(coin.localScale.x, 1.4f, 1.5f);
		// Between 1.5 and 1.7 s the coin is taken: coinsTot 2 and one chest sound. The chest
		// itself goes within the next second.
		Host.Run(0.2f);
		Assert.False(Alive("Chest_Coin"));
		Assert.Equal(2, (int)Get(p, "coinsTot"));
		Assert.Equal("1", label.text);
		Assert.Equal(1, Count("[sound] chest"));
		Assert.True(Alive("Treasure"));
		Host.Run(1f);
		Assert.False(Alive("Treasure"));
		Host.Run(3f);
		Assert.False(Alive("Coin_Get_Treasure(Clone)"));

		// Level_1_1_coins stays 0 until the last coin is taken.
		Assert.Equal(0, PlayerPrefs.GetInt("Level_1_1_coins"));
		Host.Contact(Body, Col("Coin_2"));
		Host.Frame();
		Assert.Equal(3, (int)Get(p, "coinsTot"));
		Assert.False(Alive("Counter_Display"));
		// Four coin-prefixed sound lines by now, counted since the level started.
		Assert.Equal(4, Count("[sound] coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level_1_1_coins"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PickupsGiveKeyLifeShieldAndMegaBulletsOnce()
	{
		Player_3D_3_CS p = Level();
		Host.Build(() =>
		{
			Obj("Key").AddComponent<Key_CS>().keyGetPrefab = Template("Key_Get");
			Obj("Life").AddComponent<Life_Item_3D_CS>().lifeGetPrefab = Template("Life_Get");
			Shidel_Item_3D_CS shield = Obj("Shield_Item").AddComponent<Shidel_Item_3D_CS>();
			shield.a_light = shield.gameObject.AddComponent<Light>();
			shield.shieldGetPrefab = Template("Shield_Get");
			Scenes.Obj("Shield", shield.transform);
			MegaBullet_3D_CS mega = Obj("Mega_Item").AddComponent<MegaBullet_3D_CS>();
			mega.coinGetPrefab = Template("Mega_Get");
			mega.effect = Template("Mega_Effect");
		});
		Host.Frame();

		Host.Contact(Body, Col("Key"));
		Host.Frame();
		Assert.Equal(1, p.Keys());
		Assert.False(Alive("Key"));
		Assert.True(Alive("Key_Get(Clone)"));

		// 60 damage, then the life item restores health to the full 100.
		p.ApplyDamage(60f);
		Host.Contact(Body, Col("Life"));
		Host.Frame();
		Assert.Equal(100f, Health(p));
		Assert.False(Alive("Life"));
		Assert.True(Alive("Life_Get(Clone)"));

		p.tankShield_duration = 1f;
		// Touching the item twice in a row raises no error, and the item is gone after one frame.
		Host.Contact(Body, Col("Shield_Item"));
		Host.Contact(Body, Col("Shield_Item"));
		Host.Frame();
		Assert.True(p.ShieldActive());
		Assert.True(Alive("Player/Body/ModBody/TankShield"));
		Assert.False(Alive("Shield_Item"));
		Assert.True(Alive("Shield_Get(Clone)"));
		// While the shield is up, 50 damage leaves health at 100; the shield ends within 1.05 s of
		// the 1 s duration.
		p.ApplyDamage(50f);
		Assert.Equal(100f, Health(p));
		Host.Run(1.05f);
		Assert.False(p.ShieldActive());
		Assert.False(Alive("Player/Body/ModBody/TankShield"));

		Host.Contact(Body, Col("Mega_Item"));
		Host.Frame();
		// The mega item loads 3 mega bullets, shows the Mega_3 GUI bullet and puts an effect under
		// Button_Fire_1.
		Assert.Equal(3, (int)Get(p, "megaBullets"));
		Assert.True(GameObject.Find("Mega_3").GetComponent<MegaBulletsGUI_CS>().bullet.activeSelf);
		Assert.False(Alive("Mega_Item"));
		Assert.True(Alive("Mega_Get(Clone)"));
		Assert.True(Alive("Button_Fire_1/Mega_Effect(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DamageHazardsHurtTheTankSawSparksAndTheDeathTriggerKillsIt()
	{
		Player_3D_3_CS p = Level();
		Saw_CS saw = null;
		Host.Build(() =>
		{
			// Each hazard does 10 damage, so health steps 100, 90, 80, 70, then 60 and 50 from the
			// saw.
			Obj("Area").AddComponent<DamageArea_3D_CS>().damage = 10f;
			GameObject wall = Obj("Wall");
			wall.AddComponent<AudioSource>();
			wall.AddComponent<EnergyWall_3D_CS>().damage = 10f;
			Obj("Fire").AddComponent<Fire_Obj_CS>().damage = 10f;
			GameObject s = Obj("Saw", null, -18f, 0f, false);
			s.AddComponent<AudioSource>();
			saw = s.AddComponent<Saw_CS>();
			saw.damage = 10f;
			saw.sparks = Scenes.Obj("Sparks", s.transform);
			Obj("Death").AddComponent<Death_Trigger_CS>();
		});
		Host.Frame();
		Assert.False(saw.sparks.activeSelf);

		Host.Contact(Body, Col("Area"), "Stay");
		Assert.Equal(90f, Health(p));
		Host.Contact(Body, Col("Wall"), "Stay");
		Assert.Equal(80f, Health(p));
		// The wall raises its pitch to 1.3 while touched and drops it back to 1 on exit.
		Assert.Equal(1.3f, GameObject.Find("Wall").audio.pitch);
		Host.Contact(Body, Col("Wall"), "Exit");
		Assert.Equal(1f, GameObject.Find("Wall").audio.pitch);
		Host.Contact(Body, Col("Fire"), "Stay");
		Assert.Equal(70f, Health(p));

		// The first saw hit turns sparks on at x -19 with pitch 2.5. The sparks stay on between
		// 0.45 and 0.55 s, then pitch falls to 1.5.
		Host.Contact(Body, saw.collider);
		Assert.Equal(60f, Health(p));
		Assert.True(saw.sparks.activeSelf);
		Assert.Equal(2.5f, saw.audio.pitch);
		Assert.Equal(-19f, saw.sparks.transform.position.x, 3);
		Host.Run(0.45f);
		Assert.True(saw.sparks.activeSelf);
		Host.Run(0.1f);
		Assert.False(saw.sparks.activeSelf);
		Assert.Equal(1.5f, saw.audio.pitch);
		// Staying in contact deals another 10; leaving turns the sparks off.
		Host.Contact(Body, saw.collider, "Stay");
		Assert.Equal(50f, Health(p));
		Host.Contact(Body, saw.collider, "Exit");
		Assert.False(saw.sparks.activeSelf);

		// The 4 coins gathered before the death trigger end up in the coins pref.
		p.AddCoin(4);
		Host.Contact(Body, Col("Death"));
		Host.Frame();
		Assert.False(Alive("Player"));
		Assert.Equal(4, PlayerPrefs.GetInt("coins"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void GasMinesTilesAndCratesBreakAsTheirCodeSays()
	{
		Player_3D_3_CS p = Level();
		Transform expl = p.explosionPrefab;
		Gas_Source_3D_CS gas = null;
		Renderer tile = null;
		Host.Build(() =>
		{
			gas = Obj("Gas_Source", null, 5f).AddComponent<Gas_Source_3D_CS>();
			gas.duration = 1;
			gas.gas_tr = Scenes.Obj("Gas", gas.transform).transform;
			gas.pre_gas_tr = Scenes.Obj("Pre_Gas", gas.transform).transform;
			Obj("Mine", null, -20f, 0f, false).AddComponent<Stuff_Explosive_Obj_3D_CS>().explosionPrefab = expl;
			GameObject t = Obj("Tile", null, 5f);
			t.AddComponent<Tiles_Destructible_CS>();
			tile = Scenes.Obj("Mesh", t.transform).AddComponent<MeshRenderer>();
			Tiles_Destructible_CS bomb = Obj("Tile_Bomb", null, 5f).AddComponent<Tiles_Destructible_CS>();
			bomb.explosive = true;
			bomb.explosionPrefab = expl;
			Obj("Crate", null, 5f, 0f, false).AddComponent<Stuff_Obj_3D_CS>().explosionPrefab = expl;
		});
		Host.Frame();

		// Gas is on at start and off after the 1 s duration; the tank touching the source turns it
		// back on.
		Assert.True(gas.gas_tr.gameObject.activeSelf);
		Host.Run(1f);
		Assert.False(gas.gas_tr.gameObject.activeSelf);
		Host.Contact(Body, gas.collider);
		Assert.True(gas.gas_tr.gameObject.activeSelf);
		// A blast of 2 leaves the gas running. A blast of 3 shuts off gas and pre-gas, and a later
		// touch does not restart it.
		gas.SendMessage("ApplyExplosion", 2f);
		Assert.True(gas.gas_tr.gameObject.activeSelf);
		gas.SendMessage("ApplyExplosion", 3f);
		Assert.False(gas.gas_tr.gameObject.activeSelf || gas.pre_gas_tr.gameObject.activeSelf);
		Host.Contact(Body, gas.collider);
		Assert.False(gas.gas_tr.gameObject.activeSelf);

		// A blast of 2 does not set off the mine; touching it does, for 10 damage.
		GameObject.Find("Mine").SendMessage("ApplyExplosion", 2f);
		Host.Frame();
		Assert.True(Alive("Mine"));
		Host.Contact(Body, Col("Mine"));
		Host.Frame();
		Assert.False(Alive("Mine"));
		Assert.Equal(90f, Health(p));

		// The plain tile fades to about half alpha by 0.5 s and is gone by 1.05 s; the bomb tile
		// is not removed by touch.
		Host.Contact(Body, Col("Tile_Bomb"));
		Host.Contact(Body, Col("Tile"));
		Host.Run(0.5f);
		Assert.InRange(tile.material.color.a, 0.45f, 0.55f);
		Host.Run(0.55f);
		Assert.False(Alive("Tile"));
		Assert.True(Alive("Tile_Bomb"));
		// Bomb tile and crate each survive one 30 blast. The second blast spawns an explosion, and
		// both it and the object are gone after 1.1 s.
		foreach (string name in new[] { "Tile_Bomb", "Crate" })
		{
			GameObject.Find(name).SendMessage("ApplyExplosion", 30f);
			Host.Frame();
			Assert.True(Alive(name));
			GameObject.Find(name).SendMessage("ApplyExplosion", 30f);
			Assert.True(Alive("Explosion(Clone)"));
			Host.Run(1.1f);
			Assert.False(Alive(name));
			Assert.False(Alive("Explosion(Clone)"));
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ExplosionBreaksTheDoorSoTheGravityShellLiftsItAndSensorsSeeOnlyNonPlayers()
	{
		Player_3D_3_CS p = Level();
		GameObject door = null, lift = null;
		Light lamp = null;
		Host.Build(() =>
		{
			door = Obj("Door", null, 5f, 0f, false);
			door.AddComponent<Rigidbody>();
			DoorVertical_3D_CS d = door.AddComponent<DoorVertical_3D_CS>();
			d.lights = new[] { lamp = Scenes.Obj("Lamp", door.transform).AddComponent<Light>() };
			lift = Obj("Lift", null, 5f, 0.5f, false);
			lift.AddComponent<Rigidbody>();
			lift.AddComponent<Gravity_Change_3D_CS>();
		});
		// A bullet_2 shell placed at x 5.5, next to the door at x 5.
		Rigidbody shell = (Rigidbody)Object.Instantiate(p.bullet_2, new Vector3(5.5f, 0f, 0f), Quaternion.identity);
		Host.Frame();
		// The shell hitting the door leaves it at y 0, but lifts the lift above 0.6 and leaves the
		// lamp's red channel at 1.
		Host.Contact(shell.collider, door.collider);
		Host.Run(0.5f);
		Assert.Equal(0f, door.transform.position.y);
		Assert.True(lift.transform.position.y > 0.6f);
		Assert.Equal(1f, lamp.color.r);

		// An explosion at x 6 drops the lamp's red channel to 0 after one frame; within 0.5 s the
		// door rises above 0.5.
		Object.Instantiate(p.explosionPrefab, new Vector3(6f, 0f, 0f), Quaternion.identity);
		Host.Frame();
		Assert.Equal(0f, lamp.color.r);
		Host.Run(0.5f);
		Assert.True(door.transform.position.y > 0.5f);

		Host.Build(() =>
		{
			Obj("Hemi_Coll").AddComponent<Hemisphere_Coll_CS>();
			Obj("Hemi_Refl").AddComponent<Hemisphere_Refl_CS>();
		});
		Collider map = Col("Map"), turret = Col("Turret");
		// The two hemisphere sensors and the tank's front wheel sensor are run through the same
		// contact sequence.
		foreach (MonoBehaviour s in new MonoBehaviour[] { GameObject.Find("Hemi_Coll").GetComponent<Hemisphere_Coll_CS>(),
			GameObject.Find("Hemi_Refl").GetComponent<Hemisphere_Refl_CS>(), p.wheel_front_coll })
		{
			// Coll is a public method found and called by reflection.
			System.Func<bool> coll = () => (bool)s.GetType().GetMethod("Coll").Invoke(s, null);
			// The player's body never counts. The turret counts for every sensor except the one of
			// type GearGroundColl_CS. The map counts and keeps the result true after the body
			// leaves; leaving the map makes it false.
			Host.Contact(s.collider, Body, "Stay");
			Assert.False(coll());
			Host.Contact(s.collider, turret, "Stay");
			Assert.Equal(!(s is GearGroundColl_CS), coll());
			Host.Contact(s.collider, map, "Stay");
			Host.Contact(s.collider, Body, "Exit");
			Assert.True(coll());
			Host.Contact(s.collider, map, "Exit");
			Assert.False(coll());
		}
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PortalSendsThePlayerAndBothEndsRestPlatformShuttlesRescueShrinks()
	{
		Level();
		Portal_CS a = null, b = null;
		GameObject platform = null;
		Girls_CS girls = null;
		Host.Build(() =>
		{
			// Portal A at (0, 5) sends to B at (30, 2), and B sends back to A; each has a Portal
			// child.
			a = Obj("Portal_A", null, 0f, 5f).AddComponent<Portal_CS>();
			b = Obj("Portal_B", null, 30f, 2f).AddComponent<Portal_CS>();
			Scenes.Obj("Portal", a.transform);
			Scenes.Obj("Portal", b.transform);
			a.destination_portal = b.transform;
			b.destination_portal = a.transform;
			girls = Obj("Girls", null, 8f).AddComponent<Girls_CS>();
			girls.girl = Scenes.Obj("Girl", girls.transform).transform;
			girls.ring = Scenes.Obj("Ring", girls.transform).transform;
			girls.effect = Template("Rescue_Effect", girls.transform);
		});
		Transform tank = GameObject.Find("Player/Body/ModBody").transform;
		Host.Frame();

		// Entering A moves ModBody onto B and hides both Portal children. Touching B right away
		// leaves the tank there.
		Host.Contact(Body, a.collider);
		Assert.Equal(b.transform.position, tank.position);
		Assert.False(Alive("Portal_A/Portal") || Alive("Portal_B/Portal"));
		Host.Contact(Body, b.collider);
		Assert.Equal(b.transform.position, tank.position);
		// After 3.05 s both portals show again and B sends the tank to A.
		Host.Run(3.05f);
		Assert.True(Alive("Portal_A/Portal") && Alive("Portal_B/Portal"));
		Host.Contact(Body, b.collider);
		Assert.Equal(a.transform.position, tank.position);

		// The platform is added directly in the test, outside Host.Build.
		platform = Scenes.Obj("Platform", null, 0f, 1f);
		platform.AddComponent<Platform_CS>().x_movement = 1f;
		// With x_movement 1, x is 0.4 after 1 s and about 0.8 after 3 s, while y stays 1.
		Host.Run(1f);
		Assert.Equal(0.4f, platform.transform.position.x, 2);
		Host.Run(2f);
		Assert.Equal(0.8f, platform.transform.position.x, 1);
		Assert.Equal(1f, platform.transform.position.y);

		Assert.False(Alive("Girls/Ring"));
		// Touching the girls shows the ring and rescue effect. The girl shrinks to about 0.5 scale
		// in 0.25 s, and the group is gone by 0.55 s.
		Host.Contact(Body, girls.collider);
		Assert.True(Alive("Girls/Ring") && Alive("Girls/Rescue_Effect"));
		Host.Run(0.25f);
		Assert.Equal(0.5f, girls.girl.localScale.x, 1);
		Host.Run(0.3f);
		Assert.False(Alive("Girls") || Alive("Girl"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ArrowsStartEveryHalfSecondFadeInFadeOutAndEndAtPointEnd()
	{
		Host.Reset();
		Path_CS path = null;
		Host.Build(() =>
		{
			path = Scenes.Obj("Path").AddComponent<Path_CS>();
			// Arrows start at x -1 and pass Point_Fade at x 2 on the way to Point_End at x 4.
			path.arrow_start = Scenes.Obj("Arrow_Start", null, -1f).transform;
			path.path_manager = Scenes.Obj("Waypoints").AddComponent<PathManager>();
			path.path_manager.waypoints = new[] { Obj("Point_Fade", null, 2f).transform, Obj("Point_End", null, 4f).transform };
			path.arrow = Template("Arrow");
			path.arrow.gameObject.AddComponent<Collider>().isTrigger = true;
			path.arrow.gameObject.AddComponent<hoMove>().speed = 2f;
			path.arrow.gameObject.AddComponent<ArrowPath_CS>();
			Scenes.Obj("Mesh", path.arrow).AddComponent<MeshRenderer>();
		});
		// The first arrow appears between 0.45 and 0.55 s.
		Host.Run(0.45f);
		Assert.False(Alive("Arrow(Clone)"));
		Host.Run(0.1f);
		GameObject arrow = GameObject.Find("Arrow(Clone)");
		Renderer mesh = arrow.GetComponentInChildren<Renderer>();
		// 0.5 s later at speed 2 it has moved one unit, -1 + 2 × 0.5 = 0, and is fading in at
		// alpha 0.35 to 0.45.
		Host.Run(0.5f);
		Assert.InRange(arrow.transform.position.x, 0f, 0.2f);
		Assert.InRange(mesh.material.color.a, 0.35f, 0.45f);

		// Touching Point_Fade lowers alpha on the next frame.
		Host.Contact(arrow.collider, Col("Point_Fade"));
		float alpha = mesh.material.color.a;
		Host.Frame();
		Assert.True(mesh.material.color.a < alpha);
		Host.Contact(arrow.collider, Col("Point_End"));
		Host.Frame();
		// Reaching Point_End destroys this arrow; a destroyed UnityEngine.Object converts to
		// false. A newer clone is already on the path.
		Assert.False(arrow);
		Assert.True(Alive("Arrow(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PinchOutZoomsTheCameraInAndPinchInZoomsBackOut()
	{
		Level();
		Host.Build(() => Scenes.Obj("Pinch").AddComponent<Pinch_CS>());
		Camera cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		Host.Frame();
		// The field of view starts at 60.
		Assert.Equal(60f, cam.fieldOfView, 1);

		// Fingers moving apart from 100 to 300 log End In and ease to 45 over 2 s; moving together
		// from 300 to 100 logs End Out and returns to 60.
		EasyTouch.Pinch(100f, 300f);
		Assert.Contains("End In", Host.Lines);
		Host.Run(2f);
		Assert.Equal(45f, cam.fieldOfView, 0);

		EasyTouch.Pinch(300f, 100f);
		Assert.Contains("End Out", Host.Lines);
		Host.Run(2f);
		Assert.Equal(60f, cam.fieldOfView, 0);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EasyTouchLogsPinchesWhileEnabled()
	{
		Host.Reset();
		GameObject go = Scenes.Obj("EasyTouch");
		go.AddComponent<EasyTouch_CS>();
		// Pinching from 300 to 100 logs In; from 100 to 300 logs Out.
		EasyTouch.Pinch(300f, 100f);
		EasyTouch.Pinch(100f, 300f);
		Assert.Equal(new[] { "In", "Out" }, Host.Lines.ToArray());
		// Once the EasyTouch object is inactive, pinches log nothing more and the count stays 2.
		go.SetActive(false);
		EasyTouch.Pinch(300f, 100f);
		Assert.Equal(2, Host.Lines.Count);
	}
}
