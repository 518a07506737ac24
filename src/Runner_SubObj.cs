using UnityEngine;

public class Runner_SubObj : MonoBehaviour {

	bool escape = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	/// <summary>
	/// Removes this object as soon as the escape message arrives.
	/// </summary>
	void ObjStartEscape()
	{
		Destroy(gameObject);
	}
}
