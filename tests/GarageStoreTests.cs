/*
 * Drives the garage and store scripts through the stubbed engine and checks what a player would
 * see and what gets saved. Each test starts from Host.Reset, writes PlayerPrefs, then loads
 * registered scenes or builds objects with Host.Build; prefs must be written before the load for
 * the scene's scripts to read them, and a frame is run after each load before asserting, since
 * World.Frame is where Start is first called. Input arrives as OnClick messages, EasyTouch swipes
 * and popup answers. The checks read prefs, labels, local positions, and the log lines, errors,
 * opened URLs and sent events that Host and the stubs record.
 */
using System;
using UnityEngine;
using Xunit;

public class GarageStoreTests
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// A name that matches no object makes Find return null and this throw, so clicking a missing
	/// button fails the test instead of doing nothing.
	/// </summary>
	static void Click(string name) { Find(name).SendMessage("OnClick"); }
	/// <summary>
	/// Local x is what the sliding panels and the tank carousel change, so positions are compared
	/// in the parent's space.
	/// </summary>
	static float X(string name) { return Find(name).transform.localPosition.x; }
	static string Label(string name) { return Find(name).GetComponent<UILabel>().text; }
	/// <summary>
	/// Reads the TextMesh on the pack's child named Price, e.g. Buy_500/Price.
	/// </summary>
	static string Price(string pack) { return Find(pack + "/Price").GetComponent<TextMesh>().text; }
	static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	/// <summary>
	/// Passes within one unit either side, e.g. Near(-500, -499.4); slides are checked with it
	/// after Host.Run.
	/// </summary>
	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 1f, expected + 1f); }

	// The garage scene of the example, with prefs saved before it loads.
	static void Garage(params (string key, int value)[] prefs)
	{
		// Prefs are written after Host.Reset and before Host.Load, so the scene's scripts find
		// them when they start.
		Host.Reset();
		Scenes.Register();
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Host.Load("Tanks_View");
		Host.Frame();
	}

	/// <summary>
	/// Answers the earliest popup still listed; fails if none is open.
	/// </summary>
	static void Answer(AndroidDialogResult result) { AndroidPopUp.Open[0].Answer(result); }

	[Fact]
	public void CarouselStepsOneTankWithinOneToSixAndSavesOnlyUnlockedSelections()
	{
		// Only tank 3 is marked owned up front; the asserts below show the scene itself marks tank
		// 1 owned and selected.
		Garage(("tank_3_locked", 1));
		Assert.Equal(1, Pref("tank_1_locked"));
		Assert.Equal(1, Pref("tank_selected"));
		Click("Button_Right");
		Host.Frame();
		// One frame after the click the carousel is between tanks, so the step is animated; tanks
		// sit 500 units apart, tank n at x = -(n - 1) * 500.
		Assert.InRange(X("Tanks"), -499f, -1f);
		Host.Run(2f);
		Near(-500f, X("Tanks"));
		// Tank 2 is not owned, so moving onto it leaves the saved selection at 1.
		Assert.Equal(1, Pref("tank_selected"));
		// The two leftward swipes, 50 and 90 pixels long, move the carousel one tank only, from
		// -500 to -1000; tank 3 is owned, so 3 is saved.
		EasyTouch.Touch(new Vector2(700, 300), new Vector2(650, 300));
		EasyTouch.Touch(new Vector2(700, 300), new Vector2(610, 300));
		Host.Run(2f);
		Near(-1000f, X("Tanks"));
		Assert.Equal(3, Pref("tank_selected"));
		EasyTouch.Touch(new Vector2(600, 300), new Vector2(690, 300));
		// The rightward swipe saves nothing at once; the selection stays 3.
		Assert.Equal(3, Pref("tank_selected"));
		// Tank 1 is saved as soon as the two left clicks are made, before the slide ends; the
		// carousel then settles at x 0.
		Click("Button_Left");
		Click("Button_Left");
		Assert.Equal(1, Pref("tank_selected"));
		Host.Run(2f);
		Near(0f, X("Tanks"));
		// Seven steps right from tank 1 stop at tank 6, the last: -(6 - 1) * 500 = -2500.
		for (int i = 0; i < 7; i++) Click("Button_Right");
		Host.Run(3f);
		Near(-2500f, X("Tanks"));
	}

	[Fact]
	public void LockedTankIsBoughtWithCoinsOrSendsThePlayerToTheStore()
	{
		// With 600 coins and tank 3 owned, tank 2 shows its 500 price and tank 3 shows no unlock
		// label.
		Garage(("coins", 600), ("tank_3_locked", 1));
		Assert.Equal("UNLOCK FOR\n500", Label("Tank_2/Label_Unlock"));
		Assert.Null(Find("Tank_3/Label_Unlock"));
		// Buying spends 600 - 500 = 100, marks tank 2 owned and selected, and updates the stars
		// label within the click itself.
		Click("Tank_2");
		Assert.Equal(100, Pref("coins"));
		Assert.Equal(1, Pref("tank_2_locked"));
		Assert.Equal(2, Pref("tank_selected"));
		Assert.Equal("100", Label("Stars/Label"));
		// The unlock label is gone only once a frame has run.
		Host.Frame();
		Assert.Null(Find("Tank_2/Label_Unlock"));
		// Tank 4 costs more than the 100 coins left: nothing is spent or unlocked, and after two
		// seconds the panel has slid to -3500 and the store to 0, its open position.
		Click("Tank_4");
		Host.Run(2f);
		Assert.Equal(100, Pref("coins"));
		Assert.Equal(0, Pref("tank_4_locked"));
		Near(-3500f, X("Panel"));
		Near(0f, X("Store"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TankModelTurnsWhileRotatingAndSwingsBackToItsStartAngle()
	{
		Garage();
		Transform model = Find("Tank_1/Model").transform;
		// One second of rotating turns the model to about 35 degrees.
		model.GetComponent<Rotate_CS>().Rotate(true);
		Host.Run(1f);
		Assert.InRange(model.localEulerAngles.y, 34f, 36f);
		// After rotation stops, one second brings the model back to exactly 60 degrees;
		// Assert.Equal allows no tolerance here.
		model.GetComponent<Rotate_CS>().Rotate(false);
		Host.Run(1f);
		Assert.Equal(60f, model.localEulerAngles.y);
	}

	[Fact]
	public void ChoosingATankLoadsTheSelectedLevelAndBackGoesToTheLevels()
	{
		Garage();
		// level_selected names the level loaded after a tank is chosen.
		PlayerPrefs.SetString("level_selected", "Level_1_1");
		// The choice saves tank 2 within the click; the first frame then goes to Load_Scene and
		// the next to Level_1_1.
		Click("Choose_Tank_2");
		Assert.Equal(2, Pref("tank_selected"));
		Host.Frame();
		Assert.Equal("Load_Scene", Application.loadedLevelName);
		Host.Frame();
		Assert.Equal("Level_1_1", Application.loadedLevelName);
		Host.Run(1.1f);
		Assert.Equal(-20f, Find("Player/Body").transform.position.x);
		Host.Load("Tanks_View");
		Host.Frame();
		// Back reaches Levels_1_The_Cave within two frames.
		Click("Button_Back");
		Host.Run(2 * Host.FrameTime);
		Assert.Equal("Levels_1_The_Cave", Application.loadedLevelName);
	}

	[Fact]
	public void UpgradeRaisesAnOwnedTanksValueForCoinsUpToItsMaximum()
	{
		// Built by hand, not loaded: the Add button and its slider are the only objects.
		Host.Reset();
		PlayerPrefs.SetFloat("tank_2_health", 3f);
		PlayerPrefs.SetFloat("tank_2_health_max", 5f);
		PlayerPrefs.SetInt("coins", 70);
		UISlider slider = null;
		Host.Build(() =>
		{
			TanksView_AddButton_CS add = Scenes.Obj("Add").AddComponent<TanksView_AddButton_CS>();
			add.tank = 2;
			slider = add.slider = Scenes.Obj("Slider").AddComponent<UISlider>();
			// The slider starts at x scale 2; the asserts show the script sets it back to 1.
			slider.transform.localScale = new Vector3(2f, 1f, 1f);
		});
		Host.Frame();
		// Health 3 of a maximum 5 gives 3 / 5 = 0.6.
		Assert.Equal(0.6f, slider.sliderValue, 4);
		Assert.Equal(1f, slider.transform.localScale.x, 4);
		// Tank 2 is not yet owned, so the click spends nothing.
		Click("Add");
		Assert.Equal(70, Pref("coins"));
		PlayerPrefs.SetInt("tank_2_locked", 1);
		// Owned now: one step costs 50, so 70 - 50 = 20, health goes from 3 to 4 and the slider to
		// 4 / 5 = 0.8.
		Click("Add");
		Assert.Equal(20, Pref("coins"));
		Assert.Equal(4f, PlayerPrefs.GetFloat("tank_2_health"));
		Assert.Equal(0.8f, slider.sliderValue, 4);
		// With 20 coins the next step is refused and health stays 4.
		Click("Add");
		Assert.Equal(4f, PlayerPrefs.GetFloat("tank_2_health"));
		PlayerPrefs.SetInt("coins", 100);
		// With 100 coins the first click buys the last step, 100 - 50 = 50 and health 5; the
		// second, at the maximum, spends nothing.
		Click("Add");
		Click("Add");
		Assert.Equal(50, Pref("coins"));
		Assert.Equal(5f, PlayerPrefs.GetFloat("tank_2_health"));
		Assert.Equal(1f, slider.sliderValue, 4);
	}

	[Fact]
	public void ShieldsAndMegaBulletsAreBoughtForCoinsOnlyWhenCoinsSuffice()
	{
		// Each pack costs 20 coins and adds 5.
		Garage(("coins", 45), ("shields_num", 2));
		Assert.Equal("2", Label("Button_Shields/Label"));
		// 45 - 20 = 25 coins and 2 + 5 = 7 shields; the label updates and an effect clone is
		// spawned.
		Click("Button_Shields");
		Assert.Equal(25, Pref("coins"));
		Assert.Equal(7, Pref("shields_num"));
		Assert.Equal("7", Label("Button_Shields/Label"));
		Assert.NotNull(Find("Shields_Effect(Clone)"));
		// 25 - 20 = 5 coins and 0 + 5 = 5 mega bullets.
		Click("Button_MegaBullets");
		Assert.Equal(5, Pref("coins"));
		Assert.Equal(5, Pref("megabullets_num"));
		Assert.Equal("5", Label("Button_MegaBullets/Label"));
		Assert.NotNull(Find("MegaBullets_Effect(Clone)"));
		// With 5 coins both buys are refused and every count stays.
		Click("Button_Shields");
		Click("Button_MegaBullets");
		Assert.Equal(5, Pref("coins"));
		Assert.Equal("7", Label("Button_Shields/Label"));
		Assert.Equal(5, Pref("megabullets_num"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StarsLabelShowsTheSavedCoinsAndFollowsThemEveryHalfSecond()
	{
		Garage(("coins", 120));
		Assert.Equal("120", Label("Stars/Label"));
		PlayerPrefs.SetInt("coins", 300);
		// The label refreshes every half second: at 0.4 s it still shows 120, by 0.55 s it shows
		// 300.
		Host.Run(0.4f);
		Assert.Equal("120", Label("Stars/Label"));
		Host.Run(0.15f);
		Assert.Equal("300", Label("Stars/Label"));
	}

	[Fact]
	public void StoreSlidesInAndOutShowsLoadedPricesAndReturnAlwaysGoesBack()
	{
		Host.Reset();
		Scenes.Register();
		// Prices are given for two packs only; Buy_5000 keeps its own text, $0.99.
		AndroidInAppPurchaseManager.Prices["500_stars"] = "0,99 €";
		AndroidInAppPurchaseManager.Prices["150000_stars"] = "49,99 €";
		Host.Load("Tanks_View");
		Host.Frame();
		Assert.Equal("0,99 €", Price("Buy_500"));
		Assert.Equal("$0.99", Price("Buy_5000"));
		Assert.Equal("49,99 €", Price("Buy_150000"));
		// The button toggles: the first click slides the panel to -3500 and the store to 0, the
		// second slides them back to 0 and 3500.
		Click("Button_BuyMoreCoins");
		Host.Run(2f);
		Near(-3500f, X("Panel"));
		Near(0f, X("Store"));
		Click("Button_BuyMoreCoins");
		Host.Run(2f);
		Near(0f, X("Panel"));
		Near(3500f, X("Store"));
		// A return button wired to the same buy-more script; clicked twice after opening, it still
		// leaves the store closed, so it does not toggle.
		Host.Build(() => Scenes.Obj("Button_Return").AddComponent<TanksView_BackToTanks_CS>().tanksViewBuyMore =
			Find("Button_BuyMoreCoins").GetComponent<TanksView_BuyMore_CS>());
		Click("Button_BuyMoreCoins");
		Click("Button_Return");
		Click("Button_Return");
		Host.Run(2f);
		Near(0f, X("Panel"));
		Near(3500f, X("Store"));
	}

	[Fact]
	public void StarPackAsksFirstAndAnUnpaidOrUnknownPackAddsNothing()
	{
		Garage(("coins", 100));
		// The pack asks before buying, quoting its default price.
		Click("Buy_500");
		Assert.Equal("Buy 500 stars for $0.99?", AndroidPopUp.Open[0].message);
		Answer(AndroidDialogResult.NO);
		Assert.DoesNotContain(Host.Lines, l => l.StartsWith("[billing] purchase"));
		Click("Buy_500");
		// Accepting starts the purchase, but it is unpaid by default, so coins stay 100 and ads
		// stays 0.
		Answer(AndroidDialogResult.YES);
		Assert.Contains("[billing] purchase 500_stars: not paid", Host.Lines);
		Assert.Equal(100, Pref("coins"));
		Assert.Equal(0, Pref("ads"));
		Host.Build(() =>
		{
			// A 1000-star pack the store has no product for: the analytics event is sent but no
			// billing purchase starts.
			TanksView_BuyCoins_CS odd = Scenes.Obj("Buy_1000").AddComponent<TanksView_BuyCoins_CS>();
			odd.coins_val = 1000;
			odd.price = Scenes.Obj("Price", odd.transform).AddComponent<TextMesh>();
		});
		Host.Lines.Clear();
		Click("Buy_1000");
		Answer(AndroidDialogResult.YES);
		Assert.Contains("TanksView - StartPurchase: 1000", GA.API.Design.Sent);
		Assert.DoesNotContain(Host.Lines, l => l.StartsWith("[billing] purchase"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PaidStarPackAddsItsStarsAndRemovesTheAdsBadge()
	{
		Garage(("coins", 100));
		AndroidInAppPurchaseManager.AnswerPaid = true; // this test's purchase is paid
		Assert.NotNull(Find("Buy_2000/Ads_Badge"));
		// 100 + 2000 = 2100 coins, and ads is set to 1.
		Click("Buy_2000");
		Answer(AndroidDialogResult.YES);
		Assert.Equal(2100, Pref("coins"));
		Assert.Equal(1, Pref("ads"));
		// The ads badge on the pack is gone within half a second.
		Host.Run(0.5f);
		Assert.Null(Find("Buy_2000/Ads_Badge"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void IOSBillingAddsPaidProductsOnceAndRestoresTimeOnFailure()
	{
		Host.Reset();
		Scenes.Register();
		Host.Load("Level_1_1");
		Host.Run(1.1f);
		// A shield button is added to the running level so a bought shield pack has a label to
		// update.
		Host.Build(() =>
		{
			InGameShieldButton_CS button = Scenes.Obj("Button_Shield").AddComponent<InGameShieldButton_CS>();
			button.label = Scenes.Obj("Label", button.transform).AddComponent<UILabel>();
			button.effect = Scenes.Obj("Effect").transform;
		});
		BillingManager_iOS_CS.init();
		Assert.Equal(8, InAppPurchaseManager.instance.products.Count);
		Assert.Contains("[storekit] loaded 8 products", Host.Lines);
		// Time is slowed before the buy; the unpaid purchase sets timeScale back to 1 and adds no
		// shields.
		Time.timeScale = 0.001f;
		BillingManager_iOS_CS.buyItem("5_emergency_shields");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Pref("shields_num"));

		InAppPurchaseManager.AnswerPaid = true; // the purchases below are paid
		BillingManager_iOS_CS.buyItem("5_emergency_shields");
		Assert.Equal(4, Pref("shields_num")); // the button spends one of the five at once
		Assert.Equal("4", Label("Button_Shield/Label"));
		Assert.Equal(1, Pref("ads"));
		Assert.Contains("[message] Success!!: +5 Shields is purchased", Host.Lines);
		// 500 stars on 0 coins gives 500.
		BillingManager_iOS_CS.buyItem("500_stars");
		Assert.Equal(500, Pref("coins"));
		Assert.Contains("[message] Success!!: +500 Stars is purchased", Host.Lines);
		// Substring(8) drops the eight characters of the printed RECIPT: prefix, leaving the
		// receipt itself.
		string receipt = Host.Lines.FindLast(l => l.StartsWith("RECIPT: ")).Substring(8);
		// Delivering the same receipt again leaves coins at 500, so each purchase is credited
		// once.
		InAppPurchaseManager.instance.dispatch("product_bought", new IOSStoreKitResponse { productIdentifier = "500_stars", receipt = receipt });
		Assert.Equal(500, Pref("coins"));
		Assert.Empty(Host.Errors);
	}

	static void FacebookScene()
	{
		TanksView_FacebookButton_CS button = Scenes.Obj("Button_Facebook").AddComponent<TanksView_FacebookButton_CS>();
		button.facebook = Scenes.Obj("Facebook").AddComponent<FacebookPost_CS>();
		button.label = Scenes.Obj("Label", button.transform, 40f).AddComponent<UILabel>();
		button.star = Scenes.Obj("Star", button.transform).transform;
	}

	[Fact]
	public void FacebookRewardIsGivenOnceADayAndARefusedLoginOpensThePage()
	{
		Host.Reset();
		Host.AddScene("Garage", FacebookScene);
		Host.Load("Garage");
		Host.Frame();
		// Two quick clicks give the reward once: 50 coins.
		Click("Button_Facebook");
		Click("Button_Facebook");
		Host.Run(0.1f);
		Assert.Equal(50, Pref("coins"));
		Assert.Equal("Try Tomorrow", Label("Button_Facebook/Label"));
		Assert.Equal(0f, X("Button_Facebook/Label"));
		Assert.Null(Find("Button_Facebook/Star"));
		// The reward day is saved as whole days since DateTime.MinValue.
		Assert.Equal(DateTime.Today.Subtract(DateTime.MinValue).Days, Pref("facebookPost_lastTime"));
		// With login refused, the page URL is opened instead, once.
		Assert.Contains("[facebook] login refused", Host.Lines);
		Assert.Equal(new[] { "https://www.facebook.com/gamestudio" }, Host.OpenedUrls);
		// Reloading on the same day keeps the button spent; another click adds no coins and opens
		// no second page.
		Host.Load("Garage");
		Host.Frame();
		Assert.Equal("Try Tomorrow", Label("Button_Facebook/Label"));
		Assert.Null(Find("Button_Facebook/Star"));
		Click("Button_Facebook");
		Host.Run(0.1f);
		Assert.Equal(50, Pref("coins"));
		Assert.Single(Host.OpenedUrls);
	}

	[Fact]
	public void FacebookRewardPostsTheFeedOnceLoggedIn()
	{
		Host.Reset();
		// With login accepted, the click logs in and posts the feed.
		FB.AnswerLogin = true;
		Host.Build(FacebookScene);
		Host.Frame();
		Click("Button_Facebook");
		Host.Frame();
		Assert.Contains(Host.Lines, l => l.StartsWith("[facebook] feed ") && l.Contains("http://www.gamestudio.example/portfolio/"));
		// A second Post sends another feed without logging in again.
		Find("Facebook").GetComponent<FacebookPost_CS>().Post();
		Assert.Equal(2, Host.Lines.FindAll(l => l.StartsWith("[facebook] feed")).Count);
		Assert.Single(Host.Lines.FindAll(l => l.StartsWith("[facebook] login")));
		Assert.Empty(Host.OpenedUrls);
	}

	static void AdsScene()
	{
		Scenes.Obj("GoogleAds").AddComponent<GoogleAds_CS>();
		// PlayButtons starts at y 10; the test expects 85 while the banner shows.
		Scenes.Obj("PlayButtons", null, 0f, 10f);
		GameObject tap = Scenes.Obj("TapToRestart");
		tap.SetActive(false);
		Scenes.Obj("General_3D").AddComponent<General_3D_CS>().tapToRestart = tap.transform;
	}

	[Fact]
	public void AdsShowABannerAndInterstitialUnlessBoughtOrInSceneTwo()
	{
		Host.Reset();
		foreach (string name in new[] { "Home", "Tanks_View", "Level" }) Host.AddScene(name, AdsScene);
		Host.Load("Home");
		Host.Frame();
		// Home makes the only banner; later loads show or hide it, and the last assert shows no
		// second one is made.
		GoogleMobileAdBanner banner = Assert.Single(GoogleMobileAd.Banners);
		Assert.True(banner.IsVisible);
		Assert.Equal(85f, Find("PlayButtons").transform.localPosition.y);
		Assert.Contains("Interst Loaded", Host.Lines);
		Find("GoogleAds").GetComponent<GoogleAds_CS>().ShowInterstitial();
		// The interstitial all but stops time; closing it restores timeScale 1.
		Assert.True(Time.timeScale < 0.01f);
		GoogleMobileAd.CloseInterstitial();
		Assert.Equal(1f, Time.timeScale);
		Host.Frame();
		Assert.NotNull(Find("TapToRestart"));

		// ads = 1 hides the banner on the next load; setting it back to 0 shows it again.
		PlayerPrefs.SetInt("ads", 1);
		Host.Load("Tanks_View");
		Host.Frame();
		Assert.False(banner.IsVisible);
		PlayerPrefs.SetInt("ads", 0);
		Host.Load("Tanks_View");
		Host.Frame();
		Assert.True(banner.IsVisible);
		// Level, the third scene added, hides the banner even with ads 0.
		Host.Load("Level");
		Host.Frame();
		Assert.False(banner.IsVisible);
		Assert.Single(GoogleMobileAd.Banners);
	}

	[Fact]
	public void StaticAdsInitMakesABannerPerSceneButInBuildSceneTwoOrWithAdsBought()
	{
		Host.Reset();
		// Each scene holds only PlayButtons, at y 0.
		foreach (string name in new[] { "Home", "Garage", "Tutorial", "Level" }) Host.AddScene(name, () => Scenes.Obj("PlayButtons"));
		Host.Load("Home");
		// Static init makes one banner and raises PlayButtons to 65; RemoveIt then leaves none.
		GoogleAdsStatic_CS.init();
		Assert.Single(GoogleMobileAd.Banners);
		Assert.Equal(65f, Find("PlayButtons").transform.localPosition.y);
		GoogleAdsStatic_CS.ShowInterstitial();
		GoogleMobileAd.CloseInterstitial();
		Assert.Equal(1f, Time.timeScale);
		GoogleAdsStatic_CS.RemoveIt();
		Assert.Empty(GoogleMobileAd.Banners);

		Host.Load("Garage");
		GoogleAdsStatic_CS.init();
		Assert.Single(GoogleMobileAd.Banners);
		Assert.Equal(65f, Find("PlayButtons").transform.localPosition.y);
		GoogleAdsStatic_CS.ShowInterstitial();
		Assert.True(GoogleMobileAd.InterstitialOpen);
		GoogleMobileAd.CloseInterstitial();
		GoogleAdsStatic_CS.RemoveIt();

		// Tutorial, the third scene added, gets no banner, nor does Level once ads is 1, which
		// leaves PlayButtons at 0.
		Host.Load("Tutorial");
		GoogleAdsStatic_CS.init();
		Assert.Empty(GoogleMobileAd.Banners);
		Host.Load("Level");
		PlayerPrefs.SetInt("ads", 1);
		GoogleAdsStatic_CS.init();
		Assert.Empty(GoogleMobileAd.Banners);
		Assert.Equal(0f, Find("PlayButtons").transform.localPosition.y);
	}

	[Fact]
	public void AnalyticsLogHomeAtStartAndTheTesterEveryThreeSeconds()
	{
		Host.Reset();
		Host.Build(() =>
		{
			Scenes.Obj("Home").AddComponent<Analytics_Home>();
			Scenes.Obj("Tester").AddComponent<Analytics_Test_1>();
		});
		Host.Frame();
		// Both send in the first frame; the tester repeats every 3 seconds, so nothing new by 2.9
		// s and a third event by 3.1 s.
		Assert.Equal(new[] { "Home", "Tester 2" }, GA.API.Design.Sent);
		Host.Run(2.9f);
		Assert.Equal(2, GA.API.Design.Sent.Count);
		Host.Run(0.2f);
		Assert.Equal(new[] { "Home", "Tester 2", "Tester 2" }, GA.API.Design.Sent);
	}
}
