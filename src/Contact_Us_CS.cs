/*
 * On a click, opens the mail client with a prefilled address and subject.
 */
using UnityEngine;

public class Contact_Us_CS : MonoBehaviour {

	void OnClick() 
	{
		SendEmail ();
	}

	void SendEmail ()
	{
		string email = "support@gamestudio.example";
		string subject = MyEscapeURL("Info - Planet Zoom 3D");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL (string url)
	{
		// EscapeURL turns spaces into plus signs, so they are swapped for %20 in the mailto link.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
