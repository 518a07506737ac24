/*
 * Handles what happens after the player loses, and the Escape key. ToRestart counts losses in
 * PlayerPrefs: every fifth offers the store, otherwise it schedules either a random interstitial
 * check or a restart. Update then runs one state at a time, restart countdown, store load or ad
 * check, and a finished ad check falls through to restart. A restart shows the tap hint and
 * reloads the current scene through the loader after 6 seconds. Escape near-freezes time and asks
 * before quitting.
 */
using UnityEngine;
using System;

public class General_3D_CS : MonoBehaviour {

	private	bool to_restart;
	private	bool exitT;
	private bool open_store;
	private bool to_ads;
	private bool adsCheked;
	private bool adsAsked;
	private float timer_to_restart = 6;
	public Transform tapToRestart;

	private GoogleAds_CS googleAds;

	private float time_to_ads = 1;
	private float insterstitialProb = 50f;

	// Use this for initialization
	void Start () {
	}

	void OnApplicationPause( bool pauseStatus )
	{
		if ( pauseStatus == false )
		{
			Time.timeScale = 1f;
		}
	}

	void Update () {
		if (to_restart)
		{
			if (null != tapToRestart)
			{
				tapToRestart.gameObject.SetActive(true);
			}
			timer_to_restart -= Time.deltaTime;
			if (timer_to_restart <= 0)
			{
				if (null != googleAds) 
				{
					googleAds.RemoveIt();
				}
				PlayerPrefs.SetString("loading_scene", Application.loadedLevelName);
				PlayerPrefs.Save();
				Application.LoadLevel("Load_Scene");
			}
		}
		else if (open_store)
		{
			if (null != googleAds) 
			{
				googleAds.RemoveIt();
			}
			PlayerPrefs.SetString("loading_scene", "Tanks_View");
			PlayerPrefs.Save();
			Application.LoadLevel("Load_Scene");
		}
		else if (to_ads && !adsCheked)
		{
			time_to_ads -= Time.deltaTime;
			if (time_to_ads <= 0)
			{
				adsCheked = true;
				// With probability 50, about half of these checks show an interstitial; either way
				// adsCheked is set, so the next frame moves on to restart.
				float val = UnityEngine.Random.Range(0f, 100f);
				if (val < insterstitialProb)
				{
					adsAsked = true;
					GameObject admob = GameObject.Find("GoogleAds");
					if (null != admob)
					{
						googleAds = admob.GetComponent<GoogleAds_CS>();
						if (null != googleAds) 
						{
							googleAds.ShowInterstitial();
						}
					}
				}
			}
		}
		else if (adsCheked)
		{
			to_restart = true;
		}

		if (Input.GetKey(KeyCode.Escape) && !exitT)
		{
			exitT = true;
			ExitTapped();
		}
	}

	public void SetToRestart()
	{
		to_restart = true;
		Time.timeScale = 1;
	}

	public void ToRestart()
	{
		int level = Application.loadedLevel;
		// Scene index 2 restarts directly without counting a loss.
		if (level != 2)
		{
			int num = PlayerPrefs.GetInt ("lose_number");
			num++;
			// A stored 4 becomes 5 here, so the counter resets to 0 and the store dialog opens
			// instead of a restart.
			if (num >= 5)
			{
				Debug.Log ("Start Store");
				PlayerPrefs.SetInt("lose_number", 0);
				PlayerPrefs.Save();
				StartStore();
			}
			else
			{
				PlayerPrefs.SetInt("lose_number", num);
				PlayerPrefs.Save();

				int ads = PlayerPrefs.GetInt ("ads");
				// An ads value of 1 or more skips the ad check.
				if (ads < 1)
				{
					to_ads = true;
				}
				else
				{
					to_restart = true;
				}
			}
		}
		else
		{
			to_restart = true;
		}
	}

	private void ExitTapped()
	{
		// A tiny time scale instead of 0 near-freezes play while the dialog is open; closing it
		// restores 1.
		Time.timeScale = 0.00000001f;
		AndroidDialog dialog = AndroidDialog.Create ("Exit!", "Do you want to exit? Really?");
		dialog.addEventListener ("complete", OnDialogClose);
	}
	
	private void OnDialogClose (CEvent e)
	{
		(e.dispatcher as AndroidDialog).removeEventListener ("complete", OnDialogClose);
		
		Time.timeScale = 1f;
		
		switch ((AndroidDialogResult)e.data) 
		{
		case AndroidDialogResult.YES:
			Application.Quit();
			break;
		case AndroidDialogResult.NO:
			// Clearing exitT lets Escape open the dialog again.
			exitT = false;
			break;
		}
	}

	private	void StartStore()
	{
		AndroidDialog dialog = AndroidDialog.Create ("Stucked in a level?", "Boost your tank in the garage!");
		dialog.addEventListener ("complete", OnDialogStoreClose);
	}
	
	private void OnDialogStoreClose (CEvent e)
	{
		(e.dispatcher as AndroidDialog).removeEventListener ("complete", OnDialogStoreClose);
		
		switch ((AndroidDialogResult)e.data) 
		{
		case AndroidDialogResult.YES:
			open_store = true;
			break;
		case AndroidDialogResult.NO:
			to_restart = true;
			break;
		}
	}
}
