using UnityEngine;

public class MegaBulletsGUI_CS : MonoBehaviour {

	public GameObject bullet;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Shows or hides only the bullet child, not this object.
	/// </summary>
	public void SetActive(bool active)
	{
		bullet.SetActive(active);
	}
}
