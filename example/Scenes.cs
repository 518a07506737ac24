/*
 * Builds every scene in code. Register gives the host one builder per scene name, and each builder
 * creates named GameObjects, adds the game's scripts and fills their fields with the objects they
 * reference. Small helpers place named children, add tags and colliders, and make inactive
 * templates. Host.Prefab turns the explosion, flash, bullets and six tanks into prefabs. Level_1_1
 * wires those prefabs to the start position, turret, coins and exit.
 */
using UnityEngine;

// The game's build list: each builder creates the objects the scripts look up by name or field.
public static class Scenes
{
	public static void Register()
	{
		// Scene names are the keys Host.Load takes, as Program does with "Start"; one-object
		// scenes are built by an inline lambda.
		Host.AddScene("Start", () => Obj("Start").AddComponent<Start_CS>());
		Host.AddScene("Home", Home);
		Host.AddScene("Level_1_1", Level_1_1);
		Host.AddScene("Load_Scene", () => Obj("Loading").AddComponent<Loading_Scene_CS>());
		Host.AddScene("Levels_1_The_Cave", Levels);
		Host.AddScene("Tanks_View", TanksView);
		Host.AddScene("Credits", () => Obj("Button_Back").AddComponent<Level_SubLevels_Back_CS>());
	}

	/// <summary>
	/// x and y set the local position, so under a parent they are relative to it; z is always 0,
	/// and a null parent leaves the object at the root.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>
	/// The collider is a trigger only when trigger is true, as for the wheel sensors, coins and
	/// exit below; all other bodies get a solid collider.
	/// </summary>
	static GameObject Body(string name, Transform parent, string tag, bool trigger, float x = 0f, float y = 0f)
	{
		GameObject go = Obj(name, parent, x, y);
		go.tag = tag;
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	static UILabel Label(Transform parent, string name = "Label") { return Obj(name, parent).AddComponent<UILabel>(); }

	/// <summary>
	/// The object is made inactive at once and handed to scripts as a template field, e.g. the tank
	/// models, the effects and TapToRestart.
	/// </summary>
	static Transform Template(string name)
	{
		GameObject go = Obj(name);
		go.SetActive(false);
		return go.transform;
	}

	static void Home()
	{
		Obj("Home_Menu").AddComponent<Home_Menu_CS>();
		Obj("Button_Play").AddComponent<HomeButton_Play_CS>();
		Obj("Rate").AddComponent<Rate_CS>();
		GameObject music = Obj("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<SoundsPers_CS>();
		Obj("Music_Home").AddComponent<SoundsPers_Home>();
		Obj("Button_Credits").AddComponent<Credits_CS>();
		Obj("Button_Facebook").AddComponent<Facebook_CS>();
		Obj("Button_Twitter").AddComponent<Twitter_CS>();
		Obj("Button_Contact").AddComponent<Contact_Us_CS>();
		Obj("Button_Feedback").AddComponent<LeaveAFeedback_Button_CS>();
	}

	/// <summary>
	/// Gives a level button a Background sprite and three sprites Valve_1 to Valve_3 under a Valves
	/// child.
	/// </summary>
	static void LevelButton(MonoBehaviour button)
	{
		Obj("Background", button.transform).AddComponent<UISlicedSprite>();
		Transform valves = Obj("Valves", button.transform).transform;
		for (int i = 1; i <= 3; i++) Obj("Valve_" + i, valves).AddComponent<UISlicedSprite>();
	}

	static void Levels()
	{
		LevelButton(Obj("Level_1").AddComponent<Level_Button_1_CS>());
		// Level 1 has its own button script; level 2 uses the general one with level set to 2.
		Level_Button_CS second = Obj("Level_2").AddComponent<Level_Button_CS>();
		second.level = 2;
		LevelButton(second);
		Obj("Button_Back").AddComponent<Levels_Back_CS>();
		ChangeTank_Button_LevelsView_CS change = Obj("Button_ChangeTank").AddComponent<ChangeTank_Button_LevelsView_CS>();
		change.tankContainer = Obj("Tank_Container", change.transform).transform;
		change.tank_1 = Template("Tank_1_Model");
		change.tank_2 = Template("Tank_2_Model");
		change.tank_3 = Template("Tank_3_Model");
	}

	static void TanksView()
	{
		Transform panel = Obj("Panel").transform;
		TanksView_Tanks tanks = Obj("Tanks", panel).AddComponent<TanksView_Tanks>();
		// Prices are indexed by n - 1: Tank_1 costs 0 and is the only unlocked tank, and Tank_6
		// costs 10000.
		int[] prices = { 0, 500, 1500, 3000, 6000, 10000 };
		for (int n = 1; n <= 6; n++)
		{
			// Each tank sits 500 units further along x, from Tank_1 at 0 to Tank_6 at 2500.
			TankMenu_Tank_CS tank = Obj("Tank_" + n, tanks.transform, (n - 1) * 500f).AddComponent<TankMenu_Tank_CS>();
			tank.tankNum = n;
			tank.tankName = "Tank " + n;
			tank.price = prices[n - 1];
			tank.locked = n > 1;
			tank.tanks = tanks.transform;
			Obj("Model", tank.transform).AddComponent<Rotate_CS>();
			// Only locked tanks, those with n > 1, get an unlock label.
			if (n > 1) Label(tank.transform, "Label_Unlock");
			Obj("Choose_Tank_" + n, tank.transform).AddComponent<TankMenu_Tank_Button_CS>().tank = n;
		}
		Obj("Button_Left").AddComponent<TanksView_TanksLeftButton>().tanksManager = tanks;
		Obj("Button_Right").AddComponent<TanksView_TanksRightButton>().tanksManager = tanks;
		Obj("EasyTouch").AddComponent<EasyTouch_Tanks>().tanksManager = tanks;
		GameObject stars = Obj("Stars");
		stars.AddComponent<TanksViewCoins_CS>();
		Label(stars.transform);
		TanksView_ShieldsButton shields = Obj("Button_Shields").AddComponent<TanksView_ShieldsButton>();
		shields.label = Label(shields.transform);
		shields.effect = Template("Shields_Effect");
		TanksView_MegaBulletsButton megas = Obj("Button_MegaBullets").AddComponent<TanksView_MegaBulletsButton>();
		megas.label = Label(megas.transform);
		megas.effect = Template("MegaBullets_Effect");
		Obj("Button_Back").AddComponent<TankMenu_Back_Button_CS>();
		TanksView_BuyMore_CS buyMore = Obj("Button_BuyMoreCoins", panel).AddComponent<TanksView_BuyMore_CS>();
		// The store is a root object at x 3500, apart from the panel that holds its button.
		buyMore.store = Obj("Store", null, 3500f).transform;
		TextMesh[] labels = new TextMesh[6];
		// Each pack is named after its coin amount, e.g. Buy_500. Its Price TextMesh is also kept
		// in labels so the BuyMore button gets the same six labels in the same order.
		int[] packs = { 500, 2000, 5000, 15000, 50000, 150000 };
		for (int i = 0; i < 6; i++)
		{
			TanksView_BuyCoins_CS pack = Obj("Buy_" + packs[i], buyMore.store).AddComponent<TanksView_BuyCoins_CS>();
			pack.coins_val = packs[i];
			pack.price = labels[i] = Obj("Price", pack.transform).AddComponent<TextMesh>();
			pack.adsRem = Obj("Ads_Badge", pack.transform).transform;
		}
		buyMore.labelPriceItem500 = labels[0];
		buyMore.labelPriceItem2000 = labels[1];
		buyMore.labelPriceItem5000 = labels[2];
		buyMore.labelPriceItem15000 = labels[3];
		buyMore.labelPriceItem50000 = labels[4];
		buyMore.labelPriceItem150000 = labels[5];
	}

	/// <summary>
	/// Makes a prefab shell tagged Player_Bullet, with a solid collider, a rigidbody, script T and
	/// a Gravity_Ring_2 child. Only the two Bullet_1 script types receive the explosion prefab.
	/// </summary>
	static Rigidbody Shell<T>(string name, Transform explosion) where T : MonoBehaviour
	{
		GameObject shell = Host.Prefab(Body(name, null, "Player_Bullet", false));
		Rigidbody body = shell.AddComponent<Rigidbody>();
		MonoBehaviour script = shell.AddComponent<T>();
		if (script is Bullet_1_3D_CS) ((Bullet_1_3D_CS)script).explosionPrefab = explosion;
		if (script is Bullet_1_Enemy_3D_CS) ((Bullet_1_Enemy_3D_CS)script).explosionPrefab = explosion;
		Obj("Gravity_Ring_2", shell.transform);
		return body;
	}

	// A garage tank, as a prefab: its upgrades come from the saved values.
	static Transform Tank(string name, Transform explosion, Transform flash)
	{
		// The root holds the script; its Body child carries the Player tag, a solid collider and a
		// rigidbody of mass 10.
		Player_3D_3_CS tank = Host.Prefab(Obj(name)).AddComponent<Player_3D_3_CS>();
		Transform body = Body("Body", tank.transform, "Player", false).transform;
		body.gameObject.AddComponent<Rigidbody>().mass = 10f;
		body.gameObject.AddComponent<Player_SubObj_CS>();
		// ModBody is a kinematic child holding the mesh renderer, audio source and chimney, with
		// Cannon_Start 1.5 ahead and 0.5 up.
		GameObject mod = Obj("ModBody", body);
		mod.AddComponent<AudioSource>();
		mod.AddComponent<Rigidbody>().isKinematic = true;
		tank.body_mesh = mod.AddComponent<MeshRenderer>();
		Obj("Cannon_Start", mod.transform, 1.5f, 0.5f);
		Obj("GravityRing_2", mod.transform);
		Obj("TankShield", mod.transform);
		Obj("Damage_Cloud", body);
		tank.chimneys = new[] { Obj("Chimney", mod.transform).AddComponent<ParticleSystem>() };
		// Each axle gets two wheel bodies with hinge joints and a trigger sensor 0.5 below. The
		// front sensor goes to wheel_front_coll and the rear sensor to wheel_rear_coll.
		foreach (string axle in new[] { "Front", "Rear" })
		{
			Transform wheels = Obj("Wheel_" + axle, body).transform;
			foreach (string side in new[] { "Dx", "Sx" })
			{
				GameObject wheel = Body("Wheel_" + axle + "_" + side, wheels, "Player", false);
				wheel.AddComponent<Rigidbody>();
				wheel.AddComponent<HingeJoint>();
				wheel.AddComponent<Player_SubObj_CS>();
			}
			GearGroundColl_CS sensor = Body("Sensor_" + axle, wheels, "Player", true, 0f, -0.5f).AddComponent<GearGroundColl_CS>();
			if (axle == "Front") tank.wheel_front_coll = sensor; else tank.wheel_rear_coll = sensor;
		}
		tank.bullet_1 = Shell<Bullet_1_3D_CS>("Bullet_1", explosion);
		tank.bullet_2 = Shell<Bullet_2_3D_CS>("Bullet_2", explosion);
		// The mega bullet uses the same Bullet_1 script as the first shell.
		tank.MegaBullet_1 = Shell<Bullet_1_3D_CS>("MegaBullet_1", explosion);
		tank.explosionPrefab = explosion;
		tank.shot_expl = flash;
		return tank.transform;
	}

	static void Level_1_1()
	{
		// The explosion and flash prefabs are built once and shared by all six tanks and the
		// turret.
		Transform explosion = Host.Prefab(Obj("Explosion")).transform;
		explosion.gameObject.AddComponent<Explosion_1_3D_CS>();
		Transform flash = Host.Prefab(Obj("Shot_Flash")).transform;
		Obj("AudioList");
		Obj("General_3D").AddComponent<General_3D_CS>().tapToRestart = Template("TapToRestart");
		Obj("Main Camera", null, 0f, 3f).AddComponent<Camera>().gameObject.AddComponent<CameraScript>();
		Body("Map", null, "Map", false, 0f, -1f);

		Transform[] tanks = new Transform[6];
		// Six identical tank prefabs are built, Tank_1 to Tank_6, and Start_Pos_CS receives them
		// in that order at x -20.
		for (int i = 0; i < tanks.Length; i++) tanks[i] = Tank("Tank_" + (i + 1), explosion, flash);
		Obj("Player_Pos_3D", null, -20f, 0f).AddComponent<Start_Pos_CS>().players = tanks;

		// Each row pairs a button name with the message its InGameButton_CS sends to Player. Calls
		// starting with Move, here MoveForward and MoveBackward, repeat every frame while held.
		string[,] buttons = { { "Button_Left", "MoveForward" }, { "Button_Right", "MoveBackward" }, { "Button_Fire_1", "Fire_1" },
			{ "Button_Fire_2", "Fire_2" }, { "Button_Gravity", "Gravity_Reverse" }, { "Button_Jump", "Jump" } };
		for (int i = 0; i < buttons.GetLength(0); i++) Obj(buttons[i, 0]).AddComponent<InGameButton_CS>().player_call = buttons[i, 1];
		// Each Mega_n object gets its own root-level object named Bullet.
		for (int i = 1; i <= 3; i++) Obj("Mega_" + i).AddComponent<MegaBulletsGUI_CS>().bullet = Obj("Bullet", null);

		// One Coin_Get template is shared by both coins and the counter.
		Transform coinGet = Template("Coin_Get");
		coinGet.gameObject.AddComponent<Coin_Get_CS>().hit_sound = new AudioClip("coin");
		Transform coins = Obj("Coins").transform;
		// Coin_1 sits at -10 + 5 × 1 = -5 and Coin_2 at -10 + 5 × 2 = 0, both as triggers tagged
		// Coin.
		for (int i = 1; i <= 2; i++)
			Body("Coin_" + i, coins, "Coin", true, -10f + 5f * i, 0f).AddComponent<Coin_3D_CS>().coinGetPrefab = coinGet;
		CoinsCounter_CS counter = Obj("CoinsCounter").AddComponent<CoinsCounter_CS>();
		counter.text = Label(Obj("Counter_Display", counter.transform).transform);
		counter.coinGetPrefab = coinGet;

		// The hierarchy runs Turrets, then Turret_1 at x 10, then a solid Turret body, which is
		// kinematic and holds the gun script; its cannon start is 1 unit toward negative x.
		Transform turret = Body("Turret", Obj("Turret_1", Obj("Turrets").transform, 10f, 0f).transform, "Turret", false).transform;
		Turret_3D_CS gun = turret.gameObject.AddComponent<Turret_3D_CS>();
		turret.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		Obj("Cannon_Start", Obj("Cannon", turret).transform, -1f, 0f);
		Obj("Body", turret);
		gun.bullet_1 = Shell<Bullet_1_Enemy_3D_CS>("Enemy_Bullet", explosion);
		gun.explosion = explosion;
		gun.shot_expl = flash;

		// The exit is a trigger at x 20 tagged Exit, and level_group 1 with level 1 marks it as
		// level 1-1.
		Exit_3D_CS exit = Body("Exit_3_3D", null, "Exit", true, 20f, 0f).AddComponent<Exit_3D_CS>();
		exit.gameObject.AddComponent<ScoreFlashFollow3D>();
		exit.part = Obj("Exit_Part", exit.transform).transform;
		exit.level_group = 1;
		exit.level = 1;
	}
}
