/*
 * Manages the banner and interstitial ads for a scene, and skips all of it when the saved "ads"
 * value is positive or the loaded level index is 2. Start initialises the ad plugin with the unit
 * IDs, subscribes three interstitial callbacks, starts an interstitial, and creates or refreshes a
 * banner at the bottom of the screen. Update then requests the interstitial load once and shows
 * the banner once it reports loaded. The banner is kept in a static field, so it carries over
 * between scene loads. The interstitial callbacks nearly freeze game time while the ad is open and
 * restore it on close, and OnDestroy removes those listeners.
 */
using UnityEngine;

public class GoogleAds_CS : MonoBehaviour {
	
	//publisher ID and AD UNIT ID
	private const string ANDROID_INTERSTITIAL_AD_UNIT_ID = "<ANDROID_INTERSTITIAL_AD_UNIT_ID>";
	private const string ANDROID_BANNERS_AD_UNIT_ID = "<ANDROID_BANNERS_AD_UNIT_ID>";
	private const string IOS_INTERSTITIAL_AD_UNIT_ID = "<IOS_INTERSTITIAL_AD_UNIT_ID>";
	private const string IOS_BANNERS_AD_UNIT_ID = "<IOS_BANNERS_AD_UNIT_ID>";
	
	//some style for debug.
	private GUIStyle style;
	private GUIStyle style2;

	/// <summary>
	/// Because this field is static, a later instance finds the banner already set and refreshes it
	/// in Start instead of creating a second one.
	/// </summary>
	static GoogleMobileAdBanner banner1;
	/// <summary>
	/// Set after the first Show, so Update shows the banner only once per instance.
	/// </summary>
	bool banner1_showed;
	GoogleMobileAdBanner banner2;
	
	bool IsInterstisialsAdReady;
	
	public bool showAd = true;
	private bool showBanner = true;
	/// <summary>
	/// Percent chance of a banner in this scene, tested in Start: with 25, a roll of 23.7 shows it
	/// and a roll of 61.2 does not.
	/// </summary>
	private float bannerPerc = 100;
	
	/// <summary>
	/// Makes sure LoadInterstitialAd is requested at most once per instance, on the first frame the
	/// plugin reports it is initialised.
	/// </summary>
	private bool askLoad;
	
	private int level;
	private int ads;

	// Use this for initialization
	void Start () {
		level = Application.loadedLevel;
		ads = PlayerPrefs.GetInt("ads");
		// A positive "ads" value or level index 2 hides any existing banner and skips all ad setup
		// below.
		if (ads>0 || level == 2) {
			RemoveIt();
		} else {
			GoogleMobileAd.Init(ANDROID_BANNERS_AD_UNIT_ID, IOS_BANNERS_AD_UNIT_ID);
			// After Init, the interstitial unit ID is set only when it differs from the current
			// one. If the plugin still reports it is not initialised, Init runs again and the ID
			// is set regardless.
			if (GoogleMobileAd.IsInited) {
				if (GoogleMobileAd.InterstisialUnitId != ANDROID_INTERSTITIAL_AD_UNIT_ID) {
					Debug.Log ("Init Interst 1");
					GoogleMobileAd.SetInterstisialsUnitID(ANDROID_INTERSTITIAL_AD_UNIT_ID, IOS_INTERSTITIAL_AD_UNIT_ID);		
				}
			} else {
				GoogleMobileAd.Init(ANDROID_BANNERS_AD_UNIT_ID, IOS_BANNERS_AD_UNIT_ID);
				Debug.Log ("Init Interst 2");
				GoogleMobileAd.SetInterstisialsUnitID(ANDROID_INTERSTITIAL_AD_UNIT_ID, IOS_INTERSTITIAL_AD_UNIT_ID);
			}
			// These event names must match the ones removed in OnDestroy, or the callbacks stay
			// registered after this object is gone.
			GoogleMobileAd.controller.addEventListener ("on_interstitial_ad_loaded", OnInterstisialsLoaded);
			GoogleMobileAd.controller.addEventListener ("on_interstitial_ad_opened", OnInterstisialsOpen);
			GoogleMobileAd.controller.addEventListener ("on_interstitial_ad_closed", OnInterstisialsClosed);
			
			if (showAd) {
				Debug.Log ("Interst Start");
				GoogleMobileAd.StartInterstitialAd();				
			}
			
			float rand = Random.Range (0f, 100f);
			if (rand < bannerPerc) {
				showBanner = true;
			} else {
				showBanner = false;
			}
			
			// The existing static banner is refreshed and PlayButtons is raised 75 units to clear
			// it. The branch that creates a new banner applies the same offset.
			if (banner1!= null && showAd) {
				if (showBanner) {
					banner1.Refresh();
					GameObject go = GameObject.Find("PlayButtons");
					if (null != go) {
						float val = 75f;
						go.transform.localPosition = new Vector3(go.transform.localPosition.x,go.transform.localPosition.y+val,go.transform.localPosition.z);
					}
				}
			} else {
				if (showAd) {
					if (showBanner) {
						banner1 = GoogleMobileAd.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
						GameObject go = GameObject.Find("PlayButtons");
						if (null != go) {
							float val = 75f;
							go.transform.localPosition = new Vector3(go.transform.localPosition.x,go.transform.localPosition.y+val,go.transform.localPosition.z);
						}
					}
				} else {
					RemoveIt();
				}
			}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		// This is rechecked every frame, so a banner created in an earlier scene is hidden here
		// too.
		if (ads>0 || level==2) {
			RemoveIt();
		} else {
			if (showAd) {
				if (GoogleMobileAd.IsInited && !askLoad) {
					askLoad = true;
					GoogleMobileAd.LoadInterstitialAd();				
				}
			}
			
			// When the banner roll failed or showAd is off, RemoveIt hides any banner on every
			// frame.
			if (showBanner && showAd) {
				if (!banner1_showed && banner1 != null && banner1.IsLoaded) {
					banner1_showed = true;
					banner1.Show();
				}
			} else {
				RemoveIt();
			}
		}
	}
	
	
	private void OnInterstisialsLoaded() {
		IsInterstisialsAdReady = true;
		Debug.Log ("Interst Loaded");
	}
	
	private void OnInterstisialsOpen() {
		Debug.Log ("Interst Opened");
		IsInterstisialsAdReady = false;
		// Slows game time almost to a stop while the interstitial is on screen.
		// OnInterstisialsClosed sets it back to 1.
		Time.timeScale = 0.000001f;
	}
	
	private void OnInterstisialsClosed() {
		Time.timeScale = 1;
		GameObject go = GameObject.Find("General_3D");
		if (null != go) {
			// SendMessage uses its default options here, so a General_3D object without a
			// SetToRestart receiver logs an error.
			go.SendMessage("SetToRestart");
		}
	}
	
	void OnDestroy() {
		GoogleMobileAd.controller.removeEventListener ("on_interstitial_ad_loaded", OnInterstisialsLoaded);
		GoogleMobileAd.controller.removeEventListener ("on_interstitial_ad_opened", OnInterstisialsOpen);
		GoogleMobileAd.controller.removeEventListener ("on_interstitial_ad_closed", OnInterstisialsClosed);
	}
	
	public void ShowInterstitial() {
		Debug.Log ("Interst AskShow");
		GoogleMobileAd.ShowInterstitialAd();
	}
		
	/// <summary>
	/// Only hides the banner. It stays in the static field, so a later Refresh or Show can bring it
	/// back.
	/// </summary>
	public void RemoveIt() {
		if (banner1!= null) {
			banner1.Hide();
		}
	}
}
