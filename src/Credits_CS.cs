using UnityEngine;

public class Credits_CS : MonoBehaviour
{
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// The loading scene reads "loading_scene" to pick its target. Save comes first so the value is
	/// written before the scene change.
	/// </summary>
	void OnClick()
	{
		PlayerPrefs.SetString ("loading_scene", "Credits");
		PlayerPrefs.Save ();
		Application.LoadLevel("Load_Scene");
	}
}
