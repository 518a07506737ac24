/*
 * Shows a one-time link button. The first click saves a flag, opens the store page and disables
 * the button, and on later loads Start destroys it at once.
 */
using UnityEngine;

public class PlanetZoomEscapeCS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		int got_home = PlayerPrefs.GetInt("planet_zoom_escape_got_home");
		if (got_home >= 1) {
			Destroy(gameObject);
		}
	}
	
    void OnClick() {
		GA.API.Design.NewEvent("Home - Escape Home Button Click", Time.time);
		int got_home = PlayerPrefs.GetInt("planet_zoom_escape_got_home");
		// The flag is saved before OpenURL, so the button is removed on every later load even if
		// the app loses focus right away.
		if (got_home < 1) {
			PlayerPrefs.SetInt("planet_zoom_escape_got_home", 1);
			PlayerPrefs.Save();
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.planetzoomescape");
			gameObject.SetActive(false);
		}
    }
}
