using UnityEngine;

/// <summary>
/// Destroys its parent block when it receives the escape message.
/// </summary>
public class Last_Obj : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ObjStartEscape()
	{
		Destroy (gameObject.transform.parent.gameObject);
	}
}
