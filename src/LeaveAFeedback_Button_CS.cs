using UnityEngine;

public class LeaveAFeedback_Button_CS : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnClick()
	{
		// Logs the click with the time in seconds since start.
		GA.API.Design.NewEvent("Home - Feedback Button Click", Time.time);
		string email = "feedback@studio.example";
		string subj = "Feedback";
		string body = string.Empty;
		// Subject and body are not URL-escaped, so they must stay free of spaces and reserved
		// characters.
		Application.OpenURL("mailto:" + email + "?subject=" + subj + "&body=" + body);
	}
}
