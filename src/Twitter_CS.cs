using UnityEngine;

public class Twitter_CS : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// This only logs an analytics event and opens the studio feed.
    /// </summary>
    void OnClick() {
		GA.API.Design.NewEvent("Home - Twitter Button Click", Time.time);
		Application.OpenURL("https://twitter.com/examplestudio");
    }
}
