using UnityEngine;

public class Turret_Sub_CS : MonoBehaviour {
	
	private bool broke = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision.collider.CompareTag(gameObject.tag)) {
			Physics.IgnoreCollision(collider, collision.collider);
		}
	}
	
	/// <summary>
	/// Acts once; with isKinematic off, physics drops the part.
	/// </summary>
	public void Broke() {
		if (!broke) {
			broke = true;
			rigidbody.isKinematic = false;
		}
	}
}
