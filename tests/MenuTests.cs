/*
 * xUnit tests for the menu scenes. Each test starts from Host.Reset, either directly or through
 * Home. It then loads or builds a scene and steps frames or simulated seconds. Finally it checks
 * PlayerPrefs, the loaded scene name, transforms, logged lines, opened URLs and Host.Errors. The
 * helpers Home, Strips and Cave set up the common starting states, and Via encodes the two-frame
 * hop through Load_Scene that a button's scene change is expected to take. PlayerPrefs, Host's
 * logs and the static instances persist until the next Reset, so later steps in one test see what
 * earlier steps saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The x and y arguments place the object; Strips depends on this to give the three strips
	/// their resting positions.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f) { return Scenes.Obj(name, parent, x, y); }

	/// <summary>
	/// Running one frame after the load lets Home's start-up code run, so the first-launch save
	/// values already exist when a test reads them.
	/// </summary>
	static void Home()
	{
		Host.Reset();
		Scenes.Register();
		Host.Load("Home");
		Host.Frame();
	}

	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so clicking a name that is
	/// not active throws here instead of doing nothing.
	/// </summary>
	static void Click(string name) { GameObject.Find(name).SendMessage("OnClick"); }

	// A click's scene change: Load_Scene at the end of this frame, then its target a frame later.
	static void Via(string scene)
	{
		Host.Frame();
		Assert.Equal("Load_Scene", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// The kind "rate" matches lines beginning "[rate]". The count lets a test check that no
	/// further popup of that kind was logged.
	/// </summary>
	static int Popups(string kind) { return Host.Lines.Count(l => l.StartsWith("[" + kind + "]")); }

	[Fact]
	public void LoadSceneOpensTheSavedSceneAndNothingWithoutOne()
	{
		Host.Reset();
		Scenes.Register();
		// With no loading_scene saved, Load_Scene asks for an empty level name. Host records this
		// as the build-settings error, and the scene stays Load_Scene.
		Host.Load("Load_Scene");
		Host.Frame();
		Assert.Equal("Load_Scene", Application.loadedLevelName);
		Assert.Contains("Level '' (-1) couldn't be loaded because it has not been added to the build settings.", Host.Errors);

		// Once a target is saved, the same scene forwards to it within one frame.
		PlayerPrefs.SetString("loading_scene", "Tanks_View");
		Host.Load("Load_Scene");
		Host.Frame();
		Assert.Equal("Tanks_View", Application.loadedLevelName);
	}

	[Fact]
	public void FirstLaunchSeedsTheSaveOnceAndHomeJitters()
	{
		Home();
		Assert.Equal(1, PlayerPrefs.GetInt("version"));
		Assert.Equal(5, PlayerPrefs.GetInt("shields_num"));
		Assert.Equal(5, PlayerPrefs.GetInt("megabullets_num"));
		Assert.Equal(1, PlayerPrefs.GetInt("tank_selected"));
		// The expected first-launch stats, six values per tank for tanks 1 to 6 in the order of
		// keys. Index i maps to tank i / 6 + 1 and key keys[i % 6]. For example, i = 7 gives tank
		// 2 and health_max, and stats[7] is 6.
		float[] stats = { 1, 5, 1, 4, 2, 5, 2, 6, 2, 6, 1, 5, 3, 7, 2, 6, 3, 8, 4, 8, 4, 9, 4, 8, 5, 10, 4, 9, 5, 9, 6, 10, 5, 10, 4, 10 };
		string[] keys = { "health", "health_max", "power", "power_max", "shield", "shield_max" };
		for (int i = 0; i < 36; i++) Assert.Equal(stats[i], PlayerPrefs.GetFloat("tank_" + (i / 6 + 1) + "_" + keys[i % 6]));

		// The home menu is expected to move on every frame while its local x and y stay within 1.2
		// of zero.
		Transform menu = GameObject.Find("Home_Menu").transform;
		Vector3 last = menu.localPosition;
		for (int i = 0; i < 5; i++)
		{
			Host.Frame();
			Assert.NotEqual(last, menu.localPosition);
			last = menu.localPosition;
			Assert.InRange(last.x, -1.2f, 1.2f);
			Assert.InRange(last.y, -1.2f, 1.2f);
		}

		// Changed values must survive a reload of Home, so the first-launch seeding must not
		// overwrite a save that already exists.
		PlayerPrefs.SetInt("shields_num", 2);
		PlayerPrefs.SetInt("megabullets_num", 0);
		PlayerPrefs.SetInt("tank_selected", 3);
		PlayerPrefs.SetFloat("tank_1_health", 4f);
		Host.Load("Home");
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("shields_num"));
		Assert.Equal(0, PlayerPrefs.GetInt("megabullets_num"));
		Assert.Equal(3, PlayerPrefs.GetInt("tank_selected"));
		Assert.Equal(4f, PlayerPrefs.GetFloat("tank_1_health"));
	}

	// The intro strips at Home: three strips resting apart, the Home parts they slide away, and their play button.
	static Strip_CS Strips()
	{
		Strip_CS s = null;
		// The strip components are built into the current Home scene. The Home play button is then
		// pointed at them, so a click starts the strips instead of loading a scene.
		Host.Build(() =>
		{
			s = Obj("Strips").AddComponent<Strip_CS>();
			s.title = Obj("Title").transform;
			s.menu = Obj("Menu").transform;
			s.robot = Obj("Robot").transform;
			s.strip_1 = Obj("Strip_1", s.transform, -300f, 100f).transform;
			s.strip_2 = Obj("Strip_2", s.transform, 0f, 100f).transform;
			s.strip_3 = Obj("Strip_3", s.transform, 300f, 100f).transform;
			s.play_button = Obj("Strips_Play").AddComponent<Strips_PlayButton_CS>().transform;
		});
		GameObject.Find("Button_Play").GetComponent<HomeButton_Play_CS>().strips_cs = s;
		// This frame lets Strip_CS start. When strips_played is already set, it removes its own
		// object during this frame, as the second part of
		// StripsRunTheirTimelineThenStartTheFirstLevel checks.
		Host.Frame();
		return s;
	}

	[Fact]
	public void PlayShowsTheStripsOnceElseGoesToTheCave()
	{
		Home();
		Strip_CS s = Strips();
		// The first play with strips wired up stays on Home. After 0.5 s strip_1 has moved to the
		// origin, and the title has risen above y 100.
		Click("Button_Play");
		Host.Run(0.5f);
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Equal(Vector3.zero, s.strip_1.localPosition);
		Assert.True(s.title.localPosition.y > 100f);

		// Home rebuilt without strips: Play goes straight to the cave.
		Home();
		Click("Button_Play");
		Via("Levels_1_The_Cave");

		Home();
		// With strips_played set, Play skips the strips even when they are wired to the button.
		PlayerPrefs.SetInt("strips_played", 1);
		Strips();
		Click("Button_Play");
		Via("Levels_1_The_Cave");
	}

	[Fact]
	public void StripsRunTheirTimelineThenStartTheFirstLevel()
	{
		Home();
		Strip_CS s = Strips();
		Click("Button_Play");
		// The timeline is checked at its edges. strip_1 still has zero width at 0.95 s and is
		// growing by 1.05 s. The strips' play button is still hidden at 10.4 s and shown by 10.55
		// s.
		Host.Run(0.95f);
		Assert.Equal(0f, s.strip_1.localScale.x);
		Host.Run(0.1f);
		Assert.True(s.strip_1.localScale.x > 0f);
		Host.Run(9.35f);
		Assert.False(s.play_button.gameObject.activeSelf);
		Host.Run(0.15f);
		Assert.True(s.play_button.gameObject.activeSelf);
		Assert.True(s.play_button.localScale.x > 0f);
		// At that point strip_3 is half height, strip_1 is back at its resting x, and the title
		// and menu have moved off to y 600 and x -1100.
		Assert.Equal(0.5f, s.strip_3.localScale.y, 2);
		Assert.Equal(-300f, s.strip_1.localPosition.x, 1);
		Assert.Equal(600f, s.title.localPosition.y, 1);
		Assert.Equal(-1100f, s.menu.localPosition.x, 1);
		// Clicking the strips' own play button marks the strips as played and selects Level_1_1
		// before the usual hop through Load_Scene.
		Click("Strips_Play");
		Via("Level_1_1");
		Assert.Equal(1, PlayerPrefs.GetInt("strips_played"));
		Assert.Equal("Level_1_1", PlayerPrefs.GetString("level_selected"));

		// Home is reloaded without Reset, so strips_played survives and new strips remove
		// themselves.
		Host.Load("Home");
		Strips();
		Assert.Null(GameObject.Find("Strips"));

		// Left alone, the timeline opens Level_1_1 on its own between 17.45 s and 17.55 s. It
		// still marks the strips as played and sets tank_selected back from 2 to 1.
		Home();
		PlayerPrefs.SetInt("tank_selected", 2);
		Strips();
		Click("Button_Play");
		Host.Run(17.45f);
		Assert.Equal("Home", Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("Level_1_1", Application.loadedLevelName);
		Assert.Contains("[scene] Load_Scene", Host.Lines);
		Assert.Equal(1, PlayerPrefs.GetInt("strips_played"));
		Assert.Equal(1, PlayerPrefs.GetInt("tank_selected"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HomeLinksOpenTheirPagesAndCredits()
	{
		Home();
		// A Credits scene holding a single object gives the Credits click a scene to reach.
		Host.AddScene("Credits", () => Obj("Credits"));
		foreach (string b in new[] { "Facebook", "Twitter", "Contact", "Feedback" }) Click("Button_" + b);
		// Only three analytics events are expected, because the Contact click sends none.
		Assert.Equal(new[] { "Home - Facebook Button Click", "Home - Twitter Button Click", "Home - Feedback Button Click" }, GA.API.Design.Sent);
		Assert.Equal(new[] { "https://social.example/studio-page", "https://twitter.com/examplestudio" }, Host.OpenedUrls.GetRange(0, 2));
		// The Contact link's subject must be URL-escaped with %20 for spaces, never with +.
		Assert.StartsWith("mailto:support@gamestudio.example?subject=Info%20-%20", Host.OpenedUrls[2]);
		Assert.DoesNotContain("+", Host.OpenedUrls[2]);
		Assert.Equal("mailto:feedback@studio.example?subject=Feedback&body=", Host.OpenedUrls[3]);
		Click("Button_Credits");
		Via("Credits");
	}

	[Fact]
	public void EscapePromoButtonsPayOnceThenVanish()
	{
		Home();
		// The promo object opens one store link when clicked and then removes itself.
		Host.Build(() => Obj("Escape").AddComponent<PlanetZoomEscapeCS>());
		Host.Frame();
		Click("Escape");
		Assert.Null(GameObject.Find("Escape"));
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", Assert.Single(Host.OpenedUrls));
		PlanetZoomEscapeCS again = null;
		// After a reload, a new promo object is gone within its first frame, so it cannot be
		// clicked a second time.
		Host.Load("Home");
		Host.Build(() => again = Obj("Escape").AddComponent<PlanetZoomEscapeCS>());
		Host.Frame();
		Assert.False(again);

		PlanetZoomEscapeCS_2 garage = null;
		// The garage variant also credits 50 coins and updates the Stars label. After a reload it
		// vanishes in the same way, and the coin count stays at 50.
		Host.Load("Tanks_View");
		Host.Build(() => garage = Obj("Escape_2").AddComponent<PlanetZoomEscapeCS_2>());
		Host.Frame();
		Click("Escape_2");
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.Equal("50", GameObject.Find("Stars").GetComponentInChildren<UILabel>().text);
		Assert.Null(GameObject.Find("Escape_2"));
		Assert.Equal(2, Host.OpenedUrls.Count);
		Assert.Equal(garage.link_android, Host.OpenedUrls[1]);
		Host.Load("Tanks_View");
		Host.Build(() => garage = Obj("Escape_2").AddComponent<PlanetZoomEscapeCS_2>());
		Host.Frame();
		Assert.False(garage);
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void RatePopupShowsFirstThenOneInFiveUntilDeclined()
	{
		Host.Reset();
		Host.AddScene("Home", () => Obj("Rate").AddComponent<Rate_CS>());
		// A fixed seed makes the random one-in-five draws repeatable from run to run.
		UnityEngine.Random.seed = 4;
		Host.Load("Home");
		Host.Frame();
		// The first Home visit shows the popup and sets rate_2. Answering REMIND leaves rate at 0,
		// so the popup can return.
		Assert.Single(AndroidPopUp.Open);
		Assert.Equal(1, PlayerPrefs.GetInt("rate_2"));
		AndroidPopUp.Open[0].Answer(AndroidDialogResult.REMIND);
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));

		// Over 200 further visits, about one in five should open the popup. The range 25 to 55
		// brackets the expected 40.
		for (int i = 0; i < 200; i++)
		{
			Host.Load("Home");
			Host.Frame();
		}
		Assert.InRange(AndroidPopUp.Open.Count, 25, 55);
		// Answering DECLINED stores rate as 2. After that, 30 more visits log no further rate
		// lines.
		AndroidPopUp.Open[0].Answer(AndroidDialogResult.DECLINED);
		Assert.Equal(2, PlayerPrefs.GetInt("rate"));
		int shown = Popups("rate");
		for (int i = 0; i < 30; i++)
		{
			Host.Load("Home");
			Host.Frame();
		}
		Assert.Equal(shown, Popups("rate"));
	}

	[Fact]
	public void MenuAnimationsMoveTurnScaleOrRemoveTheirObjects()
	{
		Host.Reset();
		UnityEngine.Random.seed = 7;
		Transform cam = null, map = null, tank = null, tremble = null, planet = null, bombs = null, gear = null, gear2 = null, buttons = null, look = null;
		GameObject label = null;
		Host.Build(() =>
		{
			cam = Obj("Camera", null, 10f, 20f).AddComponent<Home_Camera_Scroll_3D>().transform;
			cam.position = new Vector3(10f, 20f, 30f);
			map = Obj("Map", null, 5f, 5f).AddComponent<Map_Scroll_3D>().transform;
			map.position = new Vector3(5f, 5f, 7f);
			tank = Obj("Tank", null, 1f, 1f).AddComponent<Tank_1_Gui_CS>().transform;
			tremble = Obj("Tremble", null, 3f, 4f).AddComponent<TanksTremble_CS>().transform;
			planet = Obj("Planet").AddComponent<Rotate_Planet_CS>().transform;
			planet.GetComponent<Rotate_Planet_CS>().planetRotation = new Vector3(0f, 90f, 0f);
			bombs = Obj("Bombs").AddComponent<Rotate_Bombs_CS>().transform;
			gear = Obj("Gear").AddComponent<Gear_Rotate_CS>().transform;
			gear.GetComponent<Gear_Rotate_CS>().gearRotation = new Vector3(0f, 0f, 10f);
			gear2 = Obj("Gear_2").AddComponent<Gear_Rotate_2_CS>().transform;
			gear2.GetComponent<Gear_Rotate_2_CS>().gearRotation = new Vector3(0f, 0f, 30f);
			buttons = Obj("Buttons", null, 300f, 50f).AddComponent<Buttons_Group_CS>().transform;
			label = Obj("Label_Zoom");
			label.AddComponent<Label_Zoom_CS>();
			look = Obj("LookAt").AddComponent<Camera_LookAt_3D>().transform;
			look.GetComponent<Camera_LookAt_3D>().center = Obj("Center", null, 10f, 0f).transform;
		});
		// After one frame, Label_Zoom is destroyed, Buttons has moved from x 300 to x 400, and
		// LookAt has turned to the center at x 10, giving a yaw of 90.
		Host.Frame();
		Assert.False(label);
		Assert.Equal(400f, buttons.localPosition.x, 3);
		Assert.Equal(90f, look.eulerAngles.y, 1);
		Vector3 tankAt = tank.position;
		// The second frame moves the tank by at most 0.002 in x. Tremble's z is kept equal to its
		// x offset from 3, and its y stays at 4.
		Host.Frame();
		Assert.NotEqual(tankAt, tank.position);
		Assert.InRange(tank.position.x, 0.998f, 1.002f);
		Assert.Equal(tremble.localPosition.x - 3f, tremble.localPosition.z, 4);
		Assert.Equal(4f, tremble.localPosition.y);
		Assert.InRange(tremble.localPosition.z, -2f, 2f);
		Quaternion bombsAt = bombs.rotation;
		// Counting the two earlier frames, 30 frames of 1/60 s have now run, which is 0.5 s. This
		// gives 45 degrees on the planet at its 90 and 15 degrees on Gear_2 at its 30.
		Host.Run(28f / 60f);
		Assert.NotEqual(bombsAt, bombs.rotation);
		Assert.Equal(45f, planet.localEulerAngles.y, 1);
		Assert.Equal(15f, gear2.localEulerAngles.z, 1);
		Assert.Equal(5f + 30 * 0.05f * Mathf.Rad2Deg, gear.localEulerAngles.z, 1);
		Host.Run(3f);
		// After three more seconds, the camera and map have drifted within bounded ranges. The
		// camera keeps its z of 30, while the map ends at z 0 although it started at z 7.
		Assert.NotEqual(new Vector3(10f, 20f, 30f), cam.position);
		Assert.InRange(cam.position.x, 7f, 12f);
		Assert.Equal(30f, cam.position.z);
		Assert.InRange(map.position.x, 4f, 6f);
		Assert.InRange(map.position.y, 4f, 6f);
		Assert.Equal(0f, map.position.z);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OneMusicAndOneSoundsObjectSurviveSceneLoads()
	{
		Home();
		// Music is already playing after Home. A second Sounds object made in a later scene is
		// destroyed, and the first one is kept.
		SoundsPers_CS music = SoundsPers_CS.Instance;
		Assert.True(music.audio.isPlaying);
		Sounds_CS sounds = null, other = null;
		Host.Build(() => sounds = Obj("Sounds").AddComponent<Sounds_CS>());
		Host.Frame();
		Host.Load("Levels_1_The_Cave");
		Host.Build(() => other = Obj("Sounds").AddComponent<Sounds_CS>());
		Host.Frame();
		Assert.True(music && sounds);
		Assert.False(other);

		// The music object is renamed so that a Music object found after the reload can only be a
		// newly created one. That new object must be destroyed within the frame, and both Instance
		// fields must still point at the originals.
		music.name = "Music_1";
		Host.Load("Home");
		GameObject second = GameObject.Find("Music");
		Host.Build(() => other = Obj("Sounds").AddComponent<Sounds_CS>());
		Host.Frame();
		Assert.False(second);
		Assert.False(other);
		Assert.Same(music, SoundsPers_CS.Instance);
		Assert.Same(sounds, Sounds_CS.Instance);
		Assert.True(music && sounds);
		Assert.Empty(Host.Errors);
	}

	static void Cave()
	{
		Host.Load("Levels_1_The_Cave");
		Host.Build(() =>
		{
			Obj("Level_3").AddComponent<Level_Button_CS>().level = 3;
			Obj("Button_Levels").AddComponent<Levels_01_Button_CS>();
			Obj("Button_SubBack").AddComponent<Level_SubLevels_Back_CS>().backScene = "Tanks_View";
		});
		Host.Frame();
	}

	[Fact]
	public void LevelButtonsShowGoalsAndOpenLevelsAndBackButtonsGoBack()
	{
		Host.Reset();
		Scenes.Register();
		// Level_1_2 is unlocked, done and has its turrets goal met, and Level_1_1 has its coins
		// goal met. The asserts below show Valve_1 turning white for coins and Valve_2 for
		// turrets, while unmet goals stay red.
		PlayerPrefs.SetInt("Level_1_2_unlock", 1);
		PlayerPrefs.SetInt("Level_1_2_done", 1);
		PlayerPrefs.SetInt("Level_1_2_turrets", 1);
		PlayerPrefs.SetInt("Level_1_1_coins", 1);
		Cave();
		Assert.Equal("Level_N_BG", GameObject.Find("Level_2/Background").GetComponent<UISlicedSprite>().spriteName);
		Color[] valves = Enumerable.Range(1, 3).Select(i => GameObject.Find("Level_2/Valves/Valve_" + i).GetComponent<UISlicedSprite>().color).ToArray();
		Color red = new Color(1f, 0f, 0f);
		Assert.Equal(new[] { red, Color.white, red }, valves);
		Assert.Equal(red, GameObject.Find("Level_1/Valves/Valve_2").GetComponent<UISlicedSprite>().color);
		Assert.Equal(Color.white, GameObject.Find("Level_1/Valves/Valve_1").GetComponent<UISlicedSprite>().color);

		// Level_3 has no unlock key, so clicking it leaves the cave screen loaded.
		Click("Level_3");
		Host.Frame();
		Assert.Equal("Levels_1_The_Cave", Application.loadedLevelName);
		// Level_2 stores level_selected at once. Two frames later Load_Scene asks for Level_1_2,
		// which Host does not know, so the build-settings error is expected.
		Click("Level_2");
		Assert.Equal("Level_1_2", PlayerPrefs.GetString("level_selected"));
		Host.Run(2f / 60f);
		Assert.Equal("Load_Scene", Application.loadedLevelName);
		Assert.Contains("Level 'Level_1_2' (-1) couldn't be loaded because it has not been added to the build settings.", Host.Errors);

		// Each row pairs a button with the scene its click must reach through Load_Scene. Cave is
		// rebuilt for every row because each click leaves the cave.
		string[,] buttons = { { "Level_1", "Level_1_1" }, { "Button_Back", "Home" }, { "Button_Levels", "Levels_1_The_Cave" }, { "Button_SubBack", "Tanks_View" } };
		for (int i = 0; i < 4; i++)
		{
			Cave();
			Click(buttons[i, 0]);
			Via(buttons[i, 1]);
		}
	}

	[Fact]
	public void LevelsViewShowsTheSelectedTankAndOpensTheGarage()
	{
		Host.Reset();
		Scenes.Register();
		Host.Load("Levels_1_The_Cave");
		Host.Frame();
		// With no selection saved, tank 1 becomes the default, and its model clone sits active at
		// the container's origin.
		Assert.Equal(1, PlayerPrefs.GetInt("tank_selected"));
		Transform shown = GameObject.Find("Tank_Container").transform.Find("Tank_1_Model(Clone)");
		Assert.True(shown.gameObject.activeInHierarchy);
		Assert.Equal(Vector3.zero, shown.localPosition);

		PlayerPrefs.SetInt("tank_selected", 3);
		Host.Load("Levels_1_The_Cave");
		Host.Frame();
		Assert.NotNull(GameObject.Find("Tank_Container/Tank_3_Model(Clone)"));
		Click("Button_ChangeTank");
		Via("Tanks_View");
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EscapeAsksToExitAndDClearsAndRestartReloads()
	{
		Host.Reset();
		Host.AddScene("Level", () => Obj("General").AddComponent<General_CS>());
		Host.Load("Level");
		// Holding Escape opens the Exit! popup and pauses time. Answering NO restores a time scale
		// of 1 without quitting, and a second press answered YES quits.
		Host.Press(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.Single(AndroidPopUp.Open);
		Assert.Equal("Exit!", AndroidPopUp.Open[0].title);
		Assert.True(Time.timeScale < 0.001f);
		Host.Release(KeyCode.Escape);
		AndroidPopUp.Open[0].Answer(AndroidDialogResult.NO);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Host.Quitted);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		AndroidPopUp.Open.Single().Answer(AndroidDialogResult.YES);
		Assert.True(Host.Quitted);
		Host.Release(KeyCode.Escape);

		PlayerPrefs.SetInt("coins", 5);
		// Pressing D clears the saved coins.
		Host.Press(KeyCode.D);
		Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Host.Release(KeyCode.D);

		General_CS general = GameObject.Find("General").GetComponent<General_CS>();
		// ToRestart reloads the current scene after about 4 s. General still exists at 3.95 s, is
		// destroyed by 4.05 s, and the Level scene has then been loaded twice.
		general.ToRestart();
		Host.Run(3.95f);
		Assert.True(general);
		Host.Run(0.1f);
		Assert.False(general);
		Assert.Equal(2, Host.Lines.Count(l => l == "[scene] Level"));
	}
}
