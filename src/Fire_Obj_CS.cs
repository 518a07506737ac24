using UnityEngine;

public class Fire_Obj_CS : MonoBehaviour {
	
	public float damage = 0.1f;
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	/// <summary>
	/// Runs every physics step while the player stays inside, so damage applies per step, not per
	/// second.
	/// </summary>
	void OnTriggerStay(Collider other) {
        
		if(other.gameObject.CompareTag("Player"))	{

			other.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			
		}
		
	}
	
}
