/*
 * Drives Level_1_1 and small hand-built scenes through Host to check how a level is finished,
 * left, paused, lost, taught and supplied by the store buttons. Most tests follow the same order:
 * Host.Reset, directly or through Level. Then PlayerPrefs are set, extra objects are added with
 * Host.Build, and time is advanced with Host.Run or Host.Frame. Finally the tests assert on
 * PlayerPrefs, Host.Lines, GoogleMobileAd and AndroidPopUp. Pause state is read from
 * Time.timeScale. Scene changes are checked through the order of '[scene]' log lines.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelFlowTests
{
	// Level_1_1 with the tank spawned; a pad scene first moves it off build scene 2, and GoogleAds shows a banner there.
	static void Level(bool pad = false)
	{
		// Every test starts here or with an explicit Host.Reset, and sets PlayerPrefs only after
		// it.
		Host.Reset();
		if (pad) Host.AddScene("Pad", () => { });
		Scenes.Register();
		Host.Load("Level_1_1");
		// The extra GoogleAds object is added only in the pad variant.
		if (pad) Host.Build(() => new GameObject("GoogleAds").AddComponent<GoogleAds_CS>());
		Host.Run(1.1f);
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Collider on the tank's body child; most Contact calls use it as the player side.
	/// </summary>
	static Collider Body { get { return Find("Player/Body").collider; } }
	static Player_3D_3_CS Tank { get { return Find("Player").GetComponent<Player_3D_3_CS>(); } }
	/// <summary>
	/// Any timeScale under 0.01 counts as paused; the 0.5 set in the escape test does not.
	/// </summary>
	static bool Paused { get { return Time.timeScale < 0.01f; } }
	/// <summary>
	/// SendMessage is synchronous, so the OnClick handler has run before the next line, with no
	/// frame in between.
	/// </summary>
	static void Click(string name) { Find(name).SendMessage("OnClick"); }

	static void AssertLoadedThroughLoadScene(string scene)
	{
		Assert.Equal(scene, Application.loadedLevelName);
		// Takes the last '[scene] X' line and requires the line just before it to be '[scene]
		// Load_Scene', so a direct load fails. If X was never logged, LastIndexOf gives -1 and
		// index -2 throws. If X is the first line, index -1 throws, so both cases fail too.
		Assert.Equal("[scene] Load_Scene", Host.Lines[Host.Lines.LastIndexOf("[scene] " + scene) - 1]);
	}

	[Fact]
	public void ExitSavesProgressAndGoesBackToTheCave()
	{
		Level();
		// Set to 3 so the reset to 0 after finishing the level can be seen.
		PlayerPrefs.SetInt("lose_number", 3);
		Assert.Contains("Playtime - Level_1_1 Started", GA.API.Design.Sent);
		// Two more seconds pass before EXIT is flashed; Exit_Part stays hidden until the tank
		// reaches the exit.
		Host.Run(2f);
		Assert.Contains("EXIT", ScoreFlash.Instance.Messages);
		Assert.Null(Find("Exit_3_3D/Exit_Part"));
		// Both coins and the turret are cleared before the exit, so the coins and turrets goals
		// can be saved as 1.
		Host.Contact(Body, Find("Coin_1").collider);
		Host.Frame();
		Host.Contact(Body, Find("Coin_2").collider);
		Find("Turret").SendMessage("ApplyDamage", 1000f);
		// Touching the exit shows Exit_Part on the next frame, reports the level completed and
		// removes Player.
		Host.Contact(Body, Find("Exit_3_3D").collider);
		Host.Frame();
		Assert.NotNull(Find("Exit_3_3D/Exit_Part"));
		Assert.Contains("Playtime - Level_1_1 Completed", GA.API.Design.Sent);
		Assert.Null(Find("Player"));
		// With Coin_1 and Coin_2 taken, coins reads 2 right after the exit, before any per-level
		// flag is saved.
		Assert.Equal(2, PlayerPrefs.GetInt("coins"));
		// Even 2.9 s later Level_1_1_done is still 0; the per-level flags appear only around the
		// scene change below.
		Host.Run(2.9f);
		Assert.Equal(0, PlayerPrefs.GetInt("Level_1_1_done"));
		// Waits at most 12 frames for the level to unload, so a level that never leaves fails the
		// asserts instead of hanging.
		for (int i = 0; i < 12 && Application.loadedLevelName == "Level_1_1"; i++) Host.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("lose_number"));
		foreach (string key in new[] { "Level_1_1_done", "Level_1_2_unlock", "Level_1_1_coins", "Level_1_1_turrets" })
			Assert.Equal(1, PlayerPrefs.GetInt(key));
		// Finishing level 1 of group 1 raises group_1_maxlev to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("group_1_maxlev"));
		Host.Frame();
		AssertLoadedThroughLoadScene("Levels_1_The_Cave");
		// Another frame in the cave must leave group_1_maxlev at the same 2.
		Host.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("group_1_maxlev"));
		Assert.Empty(Host.Errors);
	}

	// Other levels go on to the next one, past level 13 Home; both hide the banner.
	[Theory]
	[InlineData(4, "Level_2_5")]
	[InlineData(13, "Home")]
	public void ExitLoadsTheNextLevelOrHome(int level, string next)
	{
		Host.Reset();
		foreach (string name in new[] { "Home", "Level_2_5" }) Host.AddScene(name, () => { });
		// Load_Scene holds only Loading_Scene_CS, which must carry the load on to the next scene
		// for AssertLoadedThroughLoadScene to pass.
		Host.AddScene("Load_Scene", () => new GameObject("Loading").AddComponent<Loading_Scene_CS>());
		// Minimal level: a banner owner, a group 2 exit whose level comes from the theory data,
		// and a body tagged Player to touch it.
		Host.AddScene("Level", () =>
		{
			new GameObject("GoogleAds").AddComponent<GoogleAds_CS>();
			Exit_3D_CS exit = new GameObject("Exit_3_3D").AddComponent<Exit_3D_CS>();
			// The exit collider is a trigger; the body's is not.
			exit.gameObject.AddComponent<Collider>().isTrigger = true;
			exit.part = new GameObject("Part").transform;
			exit.part.parent = exit.transform;
			exit.level_group = 2;
			exit.level = level;
			GameObject tank = new GameObject("Body");
			tank.tag = "Player";
			tank.AddComponent<Collider>();
		});
		Host.Load("Level");
		// 0.1 s lets GoogleAds show its banner before the exit is touched.
		Host.Run(0.1f);
		Assert.True(GoogleMobileAd.Banners[0].IsVisible);
		Host.Contact(Find("Body").collider, Find("Exit_3_3D").collider);
		// After 3.1 s the next scene must be loaded, and through Load_Scene.
		Host.Run(3.1f);
		AssertLoadedThroughLoadScene(next);
		Assert.False(GoogleMobileAd.Banners[0].IsVisible);
		Assert.Equal(1, PlayerPrefs.GetInt("Level_2_" + level + "_done"));
		// Level 4 sets group_2_maxlev to 5 and Level_2_5_unlock to 1. Level 13 leads Home, and
		// both group_2_maxlev and Level_2_14_unlock read 0.
		Assert.Equal(level == 4 ? 5 : 0, PlayerPrefs.GetInt("group_2_maxlev"));
		Assert.Equal(level == 4 ? 1 : 0, PlayerPrefs.GetInt("Level_2_" + (level + 1) + "_unlock"));
	}

	// Random.seed 1 rolls below 50 at the ad check.
	[Fact]
	public void DeathShowsAnAdThenTheTapPromptThenReloads()
	{
		Level(true);
		UnityEngine.Random.seed = 1;
		// Death is sent straight to the body; lose_number goes from 0 to 1 at once.
		Find("Player/Body").SendMessage("Death");
		Assert.Equal(1, PlayerPrefs.GetInt("lose_number"));
		// The interstitial must open between 0.9 and 1.1 s after death, and opening it pauses the
		// game.
		Host.Run(0.9f);
		Assert.False(GoogleMobileAd.InterstitialOpen);
		Host.Run(0.2f);
		Assert.True(GoogleMobileAd.InterstitialOpen);
		Assert.True(Paused);
		// While the ad stays open, even 10 s do not move the game on from Level_1_1.
		Host.Run(10f);
		Assert.Equal("Level_1_1", Application.loadedLevelName);
		// Closing the ad lets the tap prompt appear on the next frame.
		GoogleMobileAd.CloseInterstitial();
		Host.Frame();
		Assert.NotNull(Find("TapToRestart"));
		// The prompt reloads the level by itself between 5.9 and 6.1 s after it appears, through
		// Load_Scene.
		Host.Run(5.9f);
		Assert.DoesNotContain("[scene] Load_Scene", Host.Lines);
		Host.Run(0.2f);
		AssertLoadedThroughLoadScene("Level_1_1");
		Assert.Empty(Host.Errors);
	}

	// The fifth loss in a row asks about the garage: YES opens it, NO restarts.
	[Fact]
	public void LossesOfferTheGarageOrSkipTheAd()
	{
		foreach (AndroidDialogResult answer in new[] { AndroidDialogResult.YES, AndroidDialogResult.NO })
		{
			Level(true);
			// 4 earlier losses plus this death make 5; the counter reads 0 once the garage
			// question is asked.
			PlayerPrefs.SetInt("lose_number", 4);
			Find("Player/Body").SendMessage("Death");
			Assert.Equal(0, PlayerPrefs.GetInt("lose_number"));
			Assert.Equal("Stucked in a level?", AndroidPopUp.Open[0].title);
			AndroidPopUp.Open[0].Answer(answer);
			Host.Run(0.1f);
			if (answer == AndroidDialogResult.YES) AssertLoadedThroughLoadScene("Tanks_View");
			else Assert.NotNull(Find("TapToRestart"));
		}
		// Build scene 2, ads bought, or a roll of 50 or more (seed 2) go on with no interstitial.
		foreach (int n in new[] { 0, 1, 2 })
		{
			Level(n > 0);
			PlayerPrefs.SetInt("ads", n == 1 ? 1 : 0);
			UnityEngine.Random.seed = 2;
			Find("Player/Body").SendMessage("Death");
			// Only the roll case waits 1.1 s before the prompt shows; the other two show it after
			// one frame.
			if (n == 2) Host.Run(1.1f);
			Host.Frame();
			Assert.NotNull(Find("TapToRestart"));
			Assert.False(GoogleMobileAd.InterstitialOpen);
			// lose_number is not counted on build scene 2 (n 0), but it is for n 1 and 2.
			Assert.Equal(n > 0 ? 1 : 0, PlayerPrefs.GetInt("lose_number"));
		}
	}

	// Escape asks before quitting; the tap prompt reloads through Load_Scene, the restart button at once.
	[Fact]
	public void EscapeDialogAndRestartButtons()
	{
		Level();
		// Pressed for one frame and then released, so the second Press below is a new key-down.
		Host.Press(KeyCode.Escape);
		Host.Frame();
		Host.Release(KeyCode.Escape);
		// The first escape pauses and opens a dialog; answering NO sets timeScale back to exactly
		// 1.
		Assert.True(Paused);
		AndroidPopUp.Open[0].Answer(AndroidDialogResult.NO);
		Assert.Equal(1f, Time.timeScale);
		Host.Press(KeyCode.Escape);
		Host.Frame();
		// A second press asks again, titled Exit!; YES makes Host report a quit.
		Assert.Equal("Exit!", AndroidPopUp.Open[0].title);
		AndroidPopUp.Open[0].Answer(AndroidDialogResult.YES);
		Assert.True(Host.Quitted);

		// Puts the tap-restart handler on General_3D's own tapToRestart object, which SetToRestart
		// then shows.
		Host.Build(() => Find("General_3D").GetComponent<General_3D_CS>().tapToRestart.gameObject.AddComponent<Button_TapRestart_CS>());
		Find("General_3D").SendMessage("SetToRestart");
		Host.Frame();
		// timeScale is forced to 0.5 to check that the click puts it back to 1 before loading.
		Time.timeScale = 0.5f;
		Click("TapToRestart");
		Assert.Equal(1f, Time.timeScale);
		Host.Run(0.1f);
		AssertLoadedThroughLoadScene("Level_1_1");

		// Remembers the log length so only lines written after the restart button is pressed are
		// inspected.
		int loads = Host.Lines.Count;
		Host.Build(() => new GameObject("Button_Restart").AddComponent<Button_Restart_CS>());
		Find("Button_Restart").SendMessage("OnPress", true);
		Host.Frame();
		// The only scene line after that point must be Level_1_1, so the restart button loads
		// without Load_Scene.
		Assert.Equal(new[] { "[scene] Level_1_1" }, Host.Lines.GetRange(loads, Host.Lines.Count - loads).FindAll(l => l.StartsWith("[scene]")));
	}

	// The pause overlay, its menu (Check_1..3) and the resume, restart and back buttons inside it.
	static Button_Pause_CS Pause()
	{
		Button_Pause_CS pause = null;
		Host.Build(() =>
		{
			// ScoreFlash exists so the test can see it hidden while paused and back after resume.
			new GameObject("ScoreFlash");
			pause = new GameObject("Button_Pause").AddComponent<Button_Pause_CS>();
			pause.pauseBG = new GameObject("PauseBG").AddComponent<UISprite>();
			pause.pauseBG_Obj = pause.pauseBG.transform;
			// Background and menu both start inactive; pausing turns them on.
			pause.pauseBG.gameObject.SetActive(false);
			// Button_Fire_1 is among the buttons the pause controls; the test later checks it
			// fires nothing while paused.
			pause.buttons = new[] { Find("Button_Fire_1").transform, null };
			PauseMenu_CS menu = new GameObject("PauseMenu").AddComponent<PauseMenu_CS>();
			pause.pauseMenu = menu.transform;
			// The menu's own label shows the level number.
			menu.level_num = menu.gameObject.AddComponent<UILabel>();
			foreach (string name in new[] { "Check_1", "Check_2", "Check_3", "Resume", "Restart", "Back" })
				new GameObject(name).transform.parent = menu.transform;
			foreach (Transform check in new[] { menu.transform.Find("Check_1"), menu.transform.Find("Check_2"), menu.transform.Find("Check_3") })
				check.gameObject.AddComponent<UISprite>().spriteName = "Off";
			// Resume is given the pause button to hand control back to.
			menu.transform.Find("Resume").gameObject.AddComponent<Button_PauseMenu_Resume_CS>().pause_button = pause.transform;
			menu.transform.Find("Restart").gameObject.AddComponent<Button_PauseMenu_Restart_CS>();
			menu.transform.Find("Back").gameObject.AddComponent<Button_PauseMenu_Back_CS>();
			menu.gameObject.SetActive(false);
		});
		return pause;
	}

	[Fact]
	public void PauseFadesInShowsTheGoalsAndResumes()
	{
		Level();
		// Level done and coins set, turrets not, so the checks should read check on, stars on,
		// Off.
		PlayerPrefs.SetInt("Level_1_1_done", 1);
		PlayerPrefs.SetInt("Level_1_1_coins", 1);
		Button_Pause_CS pause = Pause();
		// One frame lets the new components start before the click.
		Host.Frame();
		Click("Button_Pause");
		Host.Run(0.1f);
		// After 0.1 s the fade is partway, alpha 0.2 to 0.6, and time still runs. Time stops only
		// once alpha reaches 0.8, after another 0.15 s.
		Assert.True(pause.pauseBG.color.a > 0.2f && pause.pauseBG.color.a < 0.6f);
		// GameObject.Find skips inactive objects, so null here means ScoreFlash is hidden and the
		// menu is not shown yet.
		Assert.Null(Find("ScoreFlash"));
		Assert.Null(Find("PauseMenu"));
		Assert.False(Paused);
		Host.Run(0.15f);
		Assert.Equal(0.8f, pause.pauseBG.color.a);
		Assert.True(Paused);
		Assert.Equal("1", Find("PauseMenu").GetComponent<UILabel>().text);
		string[] sprites = Array.ConvertAll(new[] { "Check_1", "Check_2", "Check_3" }, c => Find("PauseMenu/" + c).GetComponent<UISprite>().spriteName);
		Assert.Equal(new[] { "Level_Data_Check_On", "Level_Data_Stars_On", "Off" }, sprites);
		Find("Button_Fire_1").SendMessage("OnPress", true);
		Host.Frame();
		Assert.Null(Find("Bullet_1(Clone)"));

		Click("PauseMenu/Resume");
		// 0.25 s covers the fade-out. Then alpha is 0, overlay and menu are inactive, ScoreFlash
		// is back and firing works again.
		Host.Run(0.25f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, pause.pauseBG.color.a);
		Assert.Null(Find("PauseBG"));
		Assert.Null(Find("PauseMenu"));
		Assert.NotNull(Find("ScoreFlash"));
		Find("Button_Fire_1").SendMessage("OnPress", true);
		Host.Frame();
		Assert.NotNull(Find("Bullet_1(Clone)"));
		Assert.Empty(Host.Errors);
	}

	// Restart and back hide the banner; joystick buttons 15 and 10 restart or go Home.
	[Theory]
	[InlineData("Restart", "Level_1_1")]
	[InlineData("Back", "Levels_1_The_Cave")]
	[InlineData("JoystickButton15", "Level_1_1")]
	[InlineData("JoystickButton10", "Home")]
	public void PauseMenuLeavesThroughLoadScene(string action, string scene)
	{
		Level(true);
		Pause();
		Host.Frame();
		Click("Button_Pause");
		// 0.3 s covers the whole fade-in, so the menu is open when the action runs.
		Host.Run(0.3f);
		Assert.True(GoogleMobileAd.Banners[0].IsVisible);
		// Joystick actions arrive as key presses parsed from the theory name; the others are menu
		// clicks.
		if (action.StartsWith("Joystick")) Host.Press(Enum.Parse<KeyCode>(action));
		else Click("PauseMenu/" + action);
		Host.Run(0.1f);
		AssertLoadedThroughLoadScene(scene);
		// Leaving must restore timeScale to 1, since the menu had stopped it.
		Assert.Equal(1f, Time.timeScale);
		// Banner hiding is checked only for the menu buttons.
		if (!action.StartsWith("Joystick")) Assert.False(GoogleMobileAd.Banners[0].IsVisible);
	}

	// The in-game shield and mega-bullet buttons, with effect templates.
	static void StoreButtons(bool tutorial = false)
	{
		Host.Build(() =>
		{
			InGameShieldButton_CS shield = new GameObject("Button_Shield").AddComponent<InGameShieldButton_CS>();
			// Each count label is a child of its button, so label paths read Button_Shield/Label
			// and Button_MegaBullet/Label.
			shield.label = Scenes.Obj("Label", shield.transform).AddComponent<UILabel>();
			// Effects are inactive templates; the tests look for their (Clone) copies under the
			// label or the fire button.
			shield.effect = Scenes.Obj("Shields_Effect").transform;
			shield.effect.gameObject.SetActive(false);
			shield.tutorial = tutorial;
			InGameMegaBulletButton_CS mega = new GameObject("Button_MegaBullet").AddComponent<InGameMegaBulletButton_CS>();
			mega.label = Scenes.Obj("Label", mega.transform).AddComponent<UILabel>();
			mega.effect = Scenes.Obj("MegaBullets_Effect").transform;
			mega.effect.gameObject.SetActive(false);
			mega.tutorial = tutorial;
		});
	}

	// the last purchase is answered paid (AndroidInAppPurchaseManager.AnswerPaid = true).
	[Fact]
	public void ShieldButtonSpendsOneOrOffersToBuyFive()
	{
		Level();
		PlayerPrefs.SetInt("shields_num", 1);
		// The price given to the purchase manager is shown in the offer message.
		AndroidInAppPurchaseManager.Prices["5_emergency_shields"] = "$1.49";
		StoreButtons();
		Host.Run(0.6f);
		Click("Button_Shield");
		// The one stored shield is used: the shield is on, its model sits under ModBody and an
		// effect clone under the label. The count goes from 1 to 0 on the label and in
		// PlayerPrefs.
		Assert.True(Tank.ShieldActive());
		Assert.NotNull(Find("Player/Body/ModBody/TankShield"));
		Assert.NotNull(Find("Button_Shield/Label/Shields_Effect(Clone)"));
		Assert.Equal("0", Find("Button_Shield/Label").GetComponent<UILabel>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("shields_num"));
		// A second click while the shield is active opens no offer.
		Click("Button_Shield");
		Assert.Empty(AndroidPopUp.Open);

		// After 10.1 s the shield has ended; with none left, a click offers the five-pack.
		Host.Run(10.1f);
		Assert.False(Tank.ShieldActive());
		foreach (AndroidDialogResult answer in new[] { AndroidDialogResult.NO, AndroidDialogResult.YES })
		{
			Click("Button_Shield");
			Assert.Equal("Buy +5 Discounted Shields for $1.49?", AndroidPopUp.Open[0].message);
			// The offer pauses. NO and an unpaid YES each resume time and grant nothing.
			Assert.True(Paused);
			AndroidPopUp.Open[0].Answer(answer);
			Assert.Equal(1f, Time.timeScale);
			Assert.False(Tank.ShieldActive());
			Assert.Equal(0, PlayerPrefs.GetInt("shields_num"));
		}
		AndroidInAppPurchaseManager.AnswerPaid = true;
		Click("Button_Shield");
		AndroidPopUp.Open[0].Answer(AndroidDialogResult.YES);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Tank.ShieldActive());
		// The paid YES adds 5 shields and uses one at once: 0 + 5 - 1 = 4.
		Assert.Equal(4, PlayerPrefs.GetInt("shields_num"));
		Assert.Empty(Host.Errors);
	}

	// the last purchase is answered paid (AndroidInAppPurchaseManager.AnswerPaid = true).
	[Fact]
	public void MegaBulletButtonLoadsThreeOrOffersToBuyFive()
	{
		Level();
		PlayerPrefs.SetInt("megabullets_num", 1);
		StoreButtons();
		Host.Run(0.6f);
		Click("Button_MegaBullet");
		// Using the one mega pack loads mega bullets and puts an effect clone under Button_Fire_1.
		Assert.True(Tank.MegaBulletActive());
		Assert.NotNull(Find("Button_Fire_1/MegaBullets_Effect(Clone)"));
		Assert.Equal("0", Find("Button_MegaBullet/Label").GetComponent<UILabel>().text);
		Assert.Equal(0, PlayerPrefs.GetInt("megabullets_num"));

		foreach (AndroidDialogResult answer in new[] { AndroidDialogResult.NO, AndroidDialogResult.YES })
		{
			Click("Button_MegaBullet");
			Assert.Equal("Buy +5 Discounted Mega Bullets for $0.99!", AndroidPopUp.Open[0].message);
			Assert.True(Paused);
			AndroidPopUp.Open[0].Answer(answer);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(0, PlayerPrefs.GetInt("megabullets_num"));
		}
		AndroidInAppPurchaseManager.AnswerPaid = true;
		Click("Button_MegaBullet");
		AndroidPopUp.Open[0].Answer(AndroidDialogResult.YES);
		Assert.Equal(1f, Time.timeScale);
		// Same count as the shield: 0 + 5 - 1 = 4.
		Assert.Equal(4, PlayerPrefs.GetInt("megabullets_num"));
		// After the second activation Button_Fire_1 holds two children.
		Assert.Equal(2, Find("Button_Fire_1").transform.childCount);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Builds a trigger collider carrying one tutorial step, with the scene's buttons looked up by
	/// name when it is built.
	/// </summary>
	static Tutorial_Trigger_1_CS Trigger(string name, string step, GameObject[] arrows)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Collider>().isTrigger = true;
		Tutorial_Trigger_1_CS t = go.AddComponent<Tutorial_Trigger_1_CS>();
		t.trigger_name = step;
		t.button_gravity = Find("Button_Gravity");
		t.button_fire_1 = Find("Button_Fire_1");
		t.button_fire_2 = Find("Button_Fire_2");
		t.button_shield = Find("Button_Shield");
		t.button_megaBullet = Find("Button_MegaBullet");
		t.button_left = Find("Button_Left");
		t.button_right = Find("Button_Right");
		t.arrow_1 = arrows[0];
		t.arrow_2 = arrows[1];
		// The third arrow in the array goes to arrow_4.
		t.arrow_4 = arrows[2];
		return t;
	}

	/// <summary>
	/// True for each name GameObject.Find returns; inactive or destroyed objects read false.
	/// </summary>
	static bool[] Shown(params string[] names) { return Array.ConvertAll(names, n => Find(n) != null); }

	[Fact]
	public void TutorialStepsSwitchTheButtons()
	{
		Level();
		PlayerPrefs.SetInt("shields_num", 1);
		PlayerPrefs.SetInt("megabullets_num", 1);
		// Tutorial mode for the store buttons, with one shield and one mega bullet to spend.
		StoreButtons(true);
		GameObject[] arrows = { new GameObject("Arrow_1"), new GameObject("Arrow_2"), new GameObject("Arrow_4") };
		// Arrow_4 starts hidden; only step 8 shows it.
		arrows[2].SetActive(false);
		Host.Build(() =>
		{
			foreach (string step in new[] { "2", "3", "6", "7", "8" }) Trigger("Tutorial_" + step, "Trigger_" + step, arrows);
			// Box_1_3D is the non-player object that sets off step 3.
			new GameObject("Box_1_3D").AddComponent<Collider>();
		});
		string[] buttons = { "Button_Gravity", "Button_Fire_1", "Button_Fire_2", "Button_Shield", "Button_MegaBullet" };
		Host.Run(0.25f);
		// At start only the gravity button and the first arrow show.
		Assert.Equal(new[] { true, false, false, false, false }, Shown(buttons));
		Assert.Equal(new[] { true, false }, Shown("Arrow_1", "Arrow_2"));

		// Step 2 swaps to Fire_2 and Arrow_2 and removes its own trigger.
		Host.Contact(Body, Find("Tutorial_2").collider);
		Host.Frame();
		Assert.Equal(new[] { false, false, true, false, false }, Shown(buttons));
		Assert.Equal(new[] { false, true }, Shown("Tutorial_2", "Arrow_2"));
		// Pressing Left in this step leaves the heading at 0 degrees.
		Find("Button_Left").SendMessage("OnPress", true);
		Host.Frame();
		Assert.Equal(0f, Find("Player/Body/ModBody").transform.localEulerAngles.y);

		// Step 3 is set off by the box, not the tank. It brings gravity back, hides Arrow_2 and
		// lets Left turn the tank to 180 degrees.
		Host.Contact(Find("Box_1_3D").collider, Find("Tutorial_3").collider);
		Host.Frame();
		Assert.Equal(new[] { true, false, true, false, false }, Shown(buttons));
		Assert.Equal(new[] { false, false }, Shown("Tutorial_3", "Arrow_2"));
		Find("Button_Left").SendMessage("OnPress", true);
		Host.Frame();
		Assert.Equal(180f, Find("Player/Body/ModBody").transform.localEulerAngles.y);

		// Step 6 takes effect inside the Contact call, with no frame: only the shield shows. Using
		// it brings back the first four buttons and removes the trigger.
		Host.Contact(Body, Find("Tutorial_6").collider);
		Assert.Equal(new[] { false, false, false, true, false }, Shown(buttons));
		Click("Button_Shield");
		Host.Frame();
		Assert.Equal(new[] { true, true, true, true, false }, Shown(buttons));
		Assert.Null(Find("Tutorial_6"));

		// Steps 7 and 8 in a row show the mega bullet button and Arrow_4. Using the mega bullet
		// removes step 8 and its arrow.
		Host.Contact(Body, Find("Tutorial_7").collider);
		Host.Contact(Body, Find("Tutorial_8").collider);
		Assert.Equal(new[] { true, true }, Shown("Button_MegaBullet", "Arrow_4"));
		Click("Button_MegaBullet");
		Host.Frame();
		Assert.Equal(new[] { false, false }, Shown("Tutorial_8", "Arrow_4"));
		Assert.Empty(Host.Errors);
	}

	// the hints and the first level's jumping buttons.
	[Fact]
	public void TutorialHintsAlternateAndLevel01ButtonsJumpIn()
	{
		Host.Reset();
		Host.Build(() =>
		{
			// The hint object carries both the follow component and TutorialText_CS.
			new GameObject("Hint").AddComponent<ScoreFlashFollow3D>().gameObject.AddComponent<TutorialText_CS>();
			foreach (string name in new[] { "Button_Fire_1", "Button_Fire_2", "Button_Jump", "Button_Gravity" })
			{
				GameObject button = new GameObject(name);
				// Each button has a 0.5 s Jump clip to play.
				button.AddComponent<Animation>()["Jump"].length = 0.5f;
				button.AddComponent<InGameButton_CS>();
			}
			new GameObject("Level").AddComponent<Level_01_CS>();
		});
		Host.Frame();
		Assert.Equal(new[] { false, false, true, false }, Shown("Button_Fire_1", "Button_Fire_2", "Button_Jump", "Button_Gravity"));
		// Together, triggers 1, 3 and 4 make the gravity, Fire_1 and Fire_2 buttons play Jump.
		foreach (string step in new[] { "1", "3", "4" }) Find("Level").SendMessage("Trigger_" + step);
		foreach (string name in new[] { "Button_Gravity", "Button_Fire_1", "Button_Fire_2" })
			Assert.True(Find(name).GetComponent<Animation>().IsPlaying("Jump"));
		Host.Run(6.1f);
		// Over 6.1 s the hints alternate: Find Exit, Follow The Signs, Find Exit.
		Assert.Equal(new[] { "Find Exit", "Follow The Signs", "Find Exit" }, ScoreFlash.Instance.Messages);
		Assert.Empty(Host.Errors);
	}

	// the tank sends Life, Reload and Death to its hearts.
	[Fact]
	public void HeartBeatsFasterAsLifeFalls()
	{
		Host.Reset();
		Animation beat = null;
		Host.Build(() =>
		{
			beat = new GameObject("Heart_1").AddComponent<Animation>();
			// A 0.5 s Heart_Beat clip, with a Heart_Reload particle child.
			beat["Heart_Beat"].length = 0.5f;
			beat.gameObject.AddComponent<Heart_CS_3D>();
			Scenes.Obj("Heart_Reload", beat.transform).AddComponent<ParticleSystem>();
		});
		GameObject heart = Find("Heart_1");
		// At full life no beat plays.
		Host.Run(0.5f);
		Assert.False(beat.isPlaying);
		// Life 0.5 starts a looping beat at speed 2; Life 0.25 raises it to 2.5, so lower life
		// beats faster.
		heart.SendMessage("Life", 0.5f);
		Host.Run(0.1f);
		Assert.True(beat.IsPlaying("Heart_Beat"));
		Assert.Equal(WrapMode.Loop, beat["Heart_Beat"].wrapMode);
		Assert.Equal(2f, beat["Heart_Beat"].speed);
		heart.SendMessage("Life", 0.25f);
		Host.Run(1f);
		Assert.Equal(2.5f, beat["Heart_Beat"].speed);
		// Back at full life the clip switches to Once and stops within 0.3 s.
		heart.SendMessage("Life", 1f);
		Host.Frame();
		Assert.Equal(WrapMode.Once, beat["Heart_Beat"].wrapMode);
		Host.Run(0.3f);
		Assert.False(beat.isPlaying);
		// Reload plays the particles and the Heart_Reload clip at once, with no frame needed.
		heart.SendMessage("Reload");
		Assert.True(Find("Heart_1/Heart_Reload").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(beat.IsPlaying("Heart_Reload"));
		// Death removes the heart by the next frame.
		heart.SendMessage("Death");
		Host.Frame();
		Assert.Null(Find("Heart_1"));
		Assert.Empty(Host.Errors);
	}
}
