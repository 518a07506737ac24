/*
 * Decides at scene start whether to show a rate-us popup, using two PlayerPrefs keys. If rate is
 * above zero, the object removes itself. Otherwise the first run sets rate_2 and shows the popup,
 * and later runs show it on a roll of about one in five. Closing the popup with DECLINED stores
 * rate as 2, so later scenes skip it; REMIND changes nothing.
 */
using UnityEngine;

public class Rate_CS : MonoBehaviour {
	
	private string link_iOS = "https://itunes.apple.com/app/id868040925";
	private string link_Android = "https://play.google.com/store/apps/details?id=com.example.planetzoom2";

	// Use this for initialization
	void Start () {

		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install falls through to the
		// rate_2 check.
		int rate = PlayerPrefs.GetInt("rate");

		if (rate > 0) {
			//DONT SHOW
			Destroy(gameObject);
		} else {
			int loaded = PlayerPrefs.GetInt("rate_2");
			if (loaded > 0) {

				// The float range is 0 to 100, so roll > 80 passes about 20 percent of the time.
				float roll = Random.Range(0.0f, 100.0f);
				if (roll > 80) {
					//SHOW
					AndroidRateUsPopUp popup = AndroidRateUsPopUp.Create("Planet Zoom 3D", "If you enjoy playing Planet Zoom, " +
						           "please take a moment to rate it. Thanks for your support!", link_Android);
					popup.addEventListener("complete", OnRatePopUpClose);
				}
			} else {
				PlayerPrefs.SetInt("rate_2", 1);
				PlayerPrefs.Save();
				AndroidRateUsPopUp popup = AndroidRateUsPopUp.Create("Planet Zoom 3D", "If you enjoy playing Planet Zoom, " +
					           "please take a moment to rate it. Thanks for your support!", link_Android);
				popup.addEventListener("complete", OnRatePopUpClose);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnRatePopUpClose(CEvent e) {
		(e.dispatcher as AndroidRateUsPopUp).removeEventListener("complete", OnRatePopUpClose);
		string type = e.data.ToString();
		
		if (type == "REMIND") {
			
		} else if (type == "DECLINED") {
			PlayerPrefs.SetInt("rate", 2);
			PlayerPrefs.Save();
		}
	}
}
