/*
 * Offers a one-time coin reward for opening a link, using the link string itself as the
 * PlayerPrefs key that marks it as claimed. An unclaimed click adds 50 coins, saves the flag,
 * refreshes the coin label on "Stars" and opens the link. Start destroys the button when the
 * Android link is empty or already claimed.
 */
using UnityEngine;

public class PlanetZoomEscapeCS_2 : MonoBehaviour {
	
	public Transform label;
	public string link_android = "https://play.google.com/store/apps/details?id=com.example.planetzoomescape";
	public string link_iOS = "https://play.google.com/store/apps/details?id=com.example.planetzoomescape";
	public string link_default = "http://www.studio.example";
	
	/// <summary>
	/// This is also the PlayerPrefs key, so changing the link text makes the reward claimable
	/// again.
	/// </summary>
	private string link = string.Empty;
	
	// Use this for initialization
	void Start () {
		link = link_default;
		// Destroy takes effect only after the current frame, so the PlayerPrefs check below still
		// runs, keyed on link_default in that case.
		if (link_android == string.Empty) {
			Destroy(gameObject);
		} else {
			link = link_android;
		}
		
		int got_link = PlayerPrefs.GetInt(link);
		if (got_link >= 1) {
			Destroy(gameObject);
		}
	}
	
    void OnClick() {
		GA.API.Design.NewEvent("TanksView - Button " + link, Time.time);
		int got_link = PlayerPrefs.GetInt(link);
		if (got_link < 1) {
			int coins = PlayerPrefs.GetInt("coins");
			coins += 50;
			PlayerPrefs.SetInt("coins", coins);
			// The claimed flag is saved together with the coins.
			PlayerPrefs.SetInt(link, 1);
			PlayerPrefs.Save();
			GameObject go = GameObject.Find("Stars");
			// Needs a "Stars" object that carries TanksViewCoins_CS. Calling it makes the label
			// show the new total at once instead of on its next half-second poll.
			TanksViewCoins_CS cs = go.GetComponent<TanksViewCoins_CS>();
			cs.UpdateCoins();
			Application.OpenURL(link);
			gameObject.SetActive(false);
		}
    }
}
