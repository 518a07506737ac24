/*
 * When the player first touches it, shows the ring and effect, then shrinks the girl object to
 * zero over half a second and destroys it and this object.
 */
using UnityEngine;

public class Girls_CS : MonoBehaviour {

	public Transform effect;
	public Transform girl;
	public Transform ring;

	private bool collided;
	private bool end;
	private float girl_scale = 1;
	
	// Use this for initialization
	void Start () {
		ring.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (collided && !end)
		{
			girl_scale -= Time.deltaTime * 2;
			if (girl_scale <= 0)
			{
				end = true;
				Destroy(girl.gameObject);
				Destroy (gameObject);
			}
			// This still runs in the frame the objects are destroyed, with a scale at or below
			// zero.
			girl.localScale = new Vector3(girl_scale, girl_scale, girl_scale);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player") && !collided)
		{
			collided = true;
			ring.gameObject.SetActive(true);
			effect.gameObject.SetActive(true);
		}
	}
}
