/*
 * Daily Facebook reward button. Start compares a stored day number with today; if they match, the
 * button shows "Try Tomorrow" and its star is removed. A click is only recorded, and the next
 * Update grants 50 coins, stores today's day number, saves, and calls facebook.Post.
 */
using UnityEngine;

public class TanksView_FacebookButton_CS : MonoBehaviour {
	
	public FacebookPost_CS facebook;
	public UILabel label;
	public Transform star;
	
	private bool tomorrow;
	private bool startPost;
	
	// Use this for initialization
	void Start () {
		int lastTime = PlayerPrefs.GetInt ( "facebookPost_lastTime" );
		// The stored day is counted from the calendar's start, so each date has its own number.
		if (lastTime == System.DateTime.Today.Subtract(System.DateTime.MinValue).Days) {
			tomorrow = true;
			label.text = "Try Tomorrow";
			// The label moves to x 0 once the star beside it is gone.
			label.gameObject.transform.localPosition = new Vector3(0f, label.gameObject.transform.localPosition.y, label.gameObject.transform.localPosition.z);
			Destroy(star.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (startPost) {
			startPost = false;
			PostOnFacebook();	
		}
	}
	
	void OnClick () {
		if (!tomorrow) {
			// tomorrow is set at once, so repeated clicks before the next Update queue a single
			// post, and no further reward comes in this session.
			tomorrow = true;
			startPost = true;
		}
	}
	
	private void PostOnFacebook () {
		GA.API.Design.NewEvent("TanksView - Button Facebook", Time.time);
		Debug.Log ("Facebook");
		BillingData_CS.AddCoins ( 50 );
		label.text = "Try Tomorrow";
		label.gameObject.transform.localPosition = new Vector3(0f, label.gameObject.transform.localPosition.y, label.gameObject.transform.localPosition.z);
		Destroy(star.gameObject);
		// The date is saved before Post is called, so it is stored even if posting fails.
		PlayerPrefs.SetInt ("facebookPost_lastTime", System.DateTime.Today.Subtract(System.DateTime.MinValue).Days);
		PlayerPrefs.Save();
		facebook.Post ();
	}
}
