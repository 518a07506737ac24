/*
 * Opening sequence for a treasure chest. When the player enters the trigger, the animation and
 * particles play once. Update then waits open_timer, then for coin_timer lifts the coin 0.45 up
 * while growing it from 0.3 to 1.5 scale. After that it calls coin.GetCoin once and destroys the
 * chest destroy_timer later.
 */
using UnityEngine;

public class Treasure_CS : MonoBehaviour {
	
	public Animation anim;
	public Coin_3D_Treasure_CS coin;
	public ParticleSystem part;
	
	private bool opened;
	private bool get_coin;
	private bool part_play;
	private float open_timer = 0.4f;
	private float time_to_move_y = 0.2f;
	private float velocity_y;
	private float y_target;
	private float y_start;
	/// <summary>
	/// All timers are in seconds and count down to 0.
	/// </summary>
	private float coin_timer = 1.2f;
	private float destroy_timer = 1f;
	private float velocity_scale;
	
	// Use this for initialization
	void Start () {
		Transform trsf = coin.gameObject.transform;
		y_start = trsf.position.y;
		y_target = y_start + 0.45f;
		trsf.localScale = new Vector3(0.3f, 0.3f, 0.3f);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (opened) {
			if (open_timer > 0) {
				open_timer -= Time.deltaTime;
				if (open_timer < 0) {
					open_timer = 0;
				}
			} else {
				if (coin_timer > 0) {
					// Open has usually set part_play already, so the particles are not restarted.
					if (!part_play) {
						part_play = true;
						part.Play();
					}
					coin_timer -= Time.deltaTime;
					if (coin_timer < 0) {
						coin_timer = 0;
					}
					Transform trsf = coin.gameObject.transform;
					float newY = Mathf.SmoothDamp (trsf.position.y, y_target, ref velocity_y, time_to_move_y);
					trsf.position = new Vector3 (trsf.position.x, newY, trsf.position.z);
					
					// Scale has its own velocity but shares the lift's smooth time.
					float newX = Mathf.SmoothDamp (trsf.localScale.x, 1.5f, ref velocity_scale, time_to_move_y);
					trsf.localScale = new Vector3 (newX, newX, newX);
				} else {
					if (get_coin) {
						if (destroy_timer > 0) {
							destroy_timer-= Time.deltaTime;
							if (destroy_timer <= 0) {
								Destroy(gameObject);
							}
						}
					} else {
						// Runs once, on the first frame after coin_timer reaches 0; the destroy
						// countdown starts on the next frame.
						coin.GetCoin();
						get_coin = true;
					}
				}
			}
		}
	}
	
	public void Open () {
		anim.Play ();
		if (!part_play) {
			part_play = true;
			part.Play();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player") && !opened) {
			Open ();
			// Set after Open, so entering again does not replay the chest.
			opened = true;
		}
	}
}
