/*
 * Shares a game link on Facebook. Start initializes the SDK. Post then sends a feed item when
 * logged in, or asks for login first and opens the Facebook page if login fails. Since store is
 * fixed at 1, Post never goes straight to the page link.
 */
using UnityEngine;

public class FacebookPost_CS : MonoBehaviour {

	private	bool isInit;
	private int store = 1;

	// Use this for initialization
	void Start () {
		CallFBInit();
	}

	void CallFBInit()
	{
		FB.Init(OnInitComplete,  OnHideUnity);
	}
	
	void OnInitComplete()
	{
		isInit = true;	
	}
	
	void OnHideUnity(bool isGameShown)
	{
	}
	
	public void Post()
	{
		if (store ==1)
		{
			if (FB.IsLoggedIn)
			{
				PostFeed();
			}
			else
			{
				CallFBLogin();
			}
		}
		else
		{
			OpenLink();
		}
	}

	public void OpenLink()
	{
		Application.OpenURL("https://www.facebook.com/gamestudio");

	}
	
	public void PostFeed()
	{
		string url = "http://www.gamestudio.example/";
		if (store == 1)
		{
			url = "http://www.gamestudio.example/portfolio/planet-zoom-3d";
		}
		else
		{
			url = "http://www.gamestudio.example/portfolio/planet-zoom-3d";
		}
		string image = "http://www.planetzoom.example/PlanetZoom3D/imgs/Icon_256.jpg";
		string linkName = "Planet Zoom 3D";
		string linkCaption = "Daily free stars!!";
		string linkDescription = "Planet Zoom 3D, the steampunk game!";
		FB.Feed (link: url, 
		         linkName: linkName, 
		         linkCaption: linkCaption, 
		         linkDescription: linkDescription, 
		         picture: image,
		         callback: LogCallback);
	}
	
	void LogCallback(FBResult response)
	{	
	}
	
	public void CallFBLogin()
	{
		// aggiungiamo i permessi
		FB.Login("email,publish_actions", LoginCallback);
	}

	/// <summary>
	/// Runs when the login dialog closes; not being logged in then, for any reason, leads to the
	/// Facebook page instead.
	/// </summary>
	void LoginCallback(FBResult result) 
	{
		if (FB.IsLoggedIn) 
		{
			OnLoggedIn();	
		}
		else
		{
			OpenLink();
		}
	}
	
	void OnLoggedIn()
	{
		PostFeed ();
	}
}
