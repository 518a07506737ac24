/*
 * Teleports a Player-tagged collider to a paired portal, then hides both portals for a cooldown.
 * On entry it sends TransportTo with the destination position to the player, tells the destination
 * to run Transported, and runs Transported itself. A start_point portal never teleports and hides
 * its visual at start.
 */
using UnityEngine;

public class Portal_CS : MonoBehaviour {
	
	public Transform destination_portal;
	/// <summary>
	/// time_inactive is the cooldown in seconds; time_to_activate counts down from it while
	/// transported is set.
	/// </summary>
	private float time_to_activate = 3f;
	private float time_inactive = 3f;
	private bool transported = false;
	private Transform portal;
	public bool start_point = false;
	
	// Use this for initialization
	void Start () {
		portal = transform.FindChild("Portal");
		time_to_activate = time_inactive;
		if (start_point) {
			portal.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (!start_point && transported) {
			time_to_activate -= Time.deltaTime;
			// Once the 3-second countdown reaches zero, the timer is reset and the portal is shown
			// and usable again.
			if (time_to_activate <= 0f) {
				time_to_activate = time_inactive;
				transported = false;
				portal.gameObject.SetActive(true);
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (!start_point && !transported) {
			if (other.CompareTag("Player")) {
				if (destination_portal) {
					other.SendMessage("TransportTo", destination_portal.position, SendMessageOptions.DontRequireReceiver);
					// Marking the destination as transported stops the player, who now stands
					// inside it, from being sent straight back.
					destination_portal.SendMessage("Transported", SendMessageOptions.DontRequireReceiver);
					Transported();
				}
			}
		}
	}
	
	public void Transported() {
		transported = true;
		time_to_activate = time_inactive;
		portal.gameObject.SetActive(false);
	}
	
}
