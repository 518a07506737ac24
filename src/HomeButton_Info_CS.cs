using UnityEngine;

public class HomeButton_Info_CS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	/// <summary>
	/// Clicks are accepted and ignored.
	/// </summary>
	void OnClick() {
		
	}
	
}
