// Stand-in for the Google Mobile Ad plug-in: banners and interstitials with no network; the host closes an open interstitial.
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
	public int id;
	public bool IsLoaded = true, IsVisible;
	public void Show() { IsVisible = true; Host.Print("[ads] banner " + id + " shown"); }
	public void Hide() { IsVisible = false; Host.Print("[ads] banner " + id + " hidden"); }
	public void Refresh() { Host.Print("[ads] banner " + id + " refreshed"); }
}

public static class GoogleMobileAd
{
	public static EventDispatcher controller = new EventDispatcher();
	public static bool IsInited { get; private set; }
	public static string InterstisialUnitId { get; private set; }
	public static bool InterstitialOpen { get; private set; }
	public static readonly List<GoogleMobileAdBanner> Banners = new List<GoogleMobileAdBanner>();
	static int ids;

	static GoogleMobileAd()
	{
		Host.Resetting += () => { controller = new EventDispatcher(); IsInited = InterstitialOpen = false; InterstisialUnitId = null; Banners.Clear(); };
	}

	public static void Init(string androidUnitId, string iosUnitId) { IsInited = true; }
	public static void SetInterstisialsUnitID(string androidUnitId, string iosUnitId) { InterstisialUnitId = androidUnitId; }
	public static void StartInterstitialAd() { Host.Print("[ads] interstitials started"); }
	/// <summary>
	/// Loading reports success at once in this stub; the plug-in fetches the ad over the network
	/// and reports the load only when it arrives.
	/// </summary>
	public static void LoadInterstitialAd() { controller.dispatch("on_interstitial_ad_loaded"); }

	public static void ShowInterstitialAd()
	{
		InterstitialOpen = true;
		Host.Print("[ads] interstitial shown");
		controller.dispatch("on_interstitial_ad_opened");
	}

	// The host's side: the player closes the interstitial.
	public static void CloseInterstitial()
	{
		if (!InterstitialOpen) return;
		InterstitialOpen = false;
		Host.Print("[ads] interstitial closed");
		controller.dispatch("on_interstitial_ad_closed");
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner b = new GoogleMobileAdBanner { id = ++ids };
		Banners.Add(b);
		Host.Print("[ads] banner " + b.id + " created");
		return b;
	}

	public static void DestroyBanner(int id)
	{
		Banners.RemoveAll(b => b.id == id);
		Host.Print("[ads] banner " + id + " destroyed");
	}
}
