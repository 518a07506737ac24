/*
 * Sets up the ad plugin, registers three interstitial event handlers, starts loading an
 * interstitial, and then shows, refreshes or creates a bottom banner based on the saved "ads"
 * preference and the current scene index. The loaded and opened handlers raise and clear
 * IsInterstisialsAdReady, which ShowInterstitial checks before it shows an ad. Showing an ad
 * nearly stops game time, and the closed handler sets the time scale back to 1. RemoveIt destroys
 * the banner and nulls it, so a later init call takes the branch that creates a new one.
 */
using UnityEngine;

public class GoogleAdsStatic_CS : MonoBehaviour
{

	private const string ANDROID_INTERSTITIAL_AD_UNIT_ID = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    private const string ANDROID_BANNERS_AD_UNIT_ID = "YOUR_ANDROID_BANNER_AD_UNIT_ID";
	
	private const string IOS_INTERSTITIAL_AD_UNIT_ID = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
    private const string IOS_BANNERS_AD_UNIT_ID = "YOUR_IOS_BANNER_AD_UNIT_ID";
	
	private static bool _isInited = false;
	
	public static void init()
    {
		if (!_isInited)
		{
	        GoogleMobileAd.Init(ANDROID_BANNERS_AD_UNIT_ID, IOS_BANNERS_AD_UNIT_ID);
	        GoogleMobileAd.SetInterstisialsUnitID(ANDROID_INTERSTITIAL_AD_UNIT_ID, IOS_INTERSTITIAL_AD_UNIT_ID);
	
	        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
	        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
	        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_closed", OnInterstisialsClosed);
	
	        Debug.Log("Start Init");
	
	        GoogleMobileAd.StartInterstitialAd();
	        GoogleMobileAd.LoadInterstitialAd();
		
	        level = Application.loadedLevel;
			
			// GetInt returns 0 when the key is absent, so with no saved value ads < 1 holds and
			// banners are shown.
			ads = PlayerPrefs.GetInt("ads");
			
			if (banner1 != null)
			{
				banner1.Show();
			}
			
			float w = (float)Screen.width;
			float h = (float)Screen.height;
			var ratio = h / w;
			
			var ratio_perc = 0.75f;
			
			// An existing banner is refreshed; otherwise a banner is created only outside scene
			// index 2. In both cases, when ads < 1, PlayButtons is moved up by 65 local units.
			if (banner1 != null && ads < 1)
			{
				banner1.Refresh();
				GameObject playButtons = GameObject.Find("PlayButtons");
				if (null != playButtons)
				{
					float yoffset = 65;
					playButtons.transform.localPosition = new Vector3(playButtons.transform.localPosition.x,playButtons.transform.localPosition.y + yoffset,playButtons.transform.localPosition.z);
				}
			}
			else
			{
				// This branch is also reached when banner1 exists but ads >= 1; the inner ads
				// check then skips creation, so nothing happens.
				if (level != 2)
				{
					if (ads < 1)
					{
						banner1 = GoogleMobileAd.CreateAdBanner (TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
						
						GameObject playButtons = GameObject.Find("PlayButtons");
						if (null != playButtons)
						{
							float yoffset = 65;
							playButtons.transform.localPosition = new Vector3(playButtons.transform.localPosition.x,playButtons.transform.localPosition.y + yoffset,playButtons.transform.localPosition.z);
						}
					}
				}
			}
		}
	}

	static void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;

        Debug.Log("Loaded");
    }

	static void OnInterstisialsOpen()
    {
        Debug.Log("Opened");

        // The ready flag is cleared on open, so each load allows a single ShowInterstitial call.
        IsInterstisialsAdReady = false;
    }

	static void OnInterstisialsClosed()
    {
        Debug.Log("Closed");

        Time.timeScale = 1;
    }
	
	public static void ShowInterstitial()
    {
		if (IsInterstisialsAdReady)
        {
            Debug.Log("Showed");
			// The very small time scale nearly freezes gameplay while the ad is up;
			// OnInterstisialsClosed restores it to 1.
			Time.timeScale = 0.000001f;
            GoogleMobileAd.ShowInterstitialAd();
        }
    }
	
	static GoogleMobileAdBanner banner1;
	static bool banner1_showed;
    static GoogleMobileAdBanner banner2; 
	
	public static void ShowIt()
    {
		toShow = true;
    }
	
	public static void RemoveIt()
    {
		toShow = false;
		
		if (banner1 != null)
		{
			// The banner is destroyed through its id, and banner1 is nulled so the init code no
			// longer treats it as live.
			GoogleMobileAd.DestroyBanner(banner1.id);
			banner1 = null;
		}
    }

	static bool IsInterstisialsAdReady;
	static bool askLoad;
	static bool toShow;
	static int level;
	static int ads;
}
