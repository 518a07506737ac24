using UnityEngine;

public class Facebook_CS : MonoBehaviour
{
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{

	}

	void OnClick()
	{
		// Logs the click, with seconds since startup as the event value.
		GA.API.Design.NewEvent("Home - Facebook Button Click", Time.time);
		
		Application.OpenURL ("https://social.example/studio-page");
		
	}
}
