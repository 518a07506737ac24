/*
 * Moves a platform back and forth between its start position and an offset of x_movement and/or
 * y_movement, at 0.4 units per second. Each frame it steps toward the far end, clamps there and
 * sets returning. It then steps back and clamps at the start, clearing returning. One returning
 * flag is shared by both axes.
 */
using UnityEngine;

public class Platform_CS : MonoBehaviour {

    /// <summary>
    /// Captured in Start; both ends of each path are measured from this world position.
    /// </summary>
    private Vector3 startPos;
    private bool returning;
	private float speed = 0.4f;
	
	public float x_movement;
	public float y_movement;
		
    void Start() {
        startPos = transform.position;
    }

    void Update() {
		if(x_movement != 0){
			if(x_movement > 0){
				float step = speed * Time.deltaTime;
				float newX = 0;
				
				if (!returning) {
					newX = transform.position.x + step;
					// Clamping stops overshoot. With x_movement 2 starting from x 0, a step
					// landing on 2.005 is set to 2 and the direction flips.
					if (newX >= startPos.x + x_movement) {
						newX = startPos.x + x_movement;
						returning = true; 
					}
				} else {
					newX = transform.position.x - step;
					if (newX <= startPos.x) {
						newX = startPos.x;
						returning = false;
					}
				}
	            transform.position = new Vector3(newX, transform.position.y, transform.position.z);
			}else{
				float step = speed * Time.deltaTime;
				float newX = 0;
				
				if (!returning) {
					newX = transform.position.x - step;
					if (newX <= startPos.x + x_movement) {
						newX = startPos.x + x_movement;
						returning = true;
					}
				} else {
					newX = transform.position.x + step;
					if (newX >= startPos.x) {
						newX = startPos.x;
						returning = false;
					}
				}
	            transform.position = new Vector3(newX, transform.position.y, transform.position.z);
			}
		}
		
		// Same pattern on y, using the same returning flag as the x branch.
		if(y_movement != 0){
			if(y_movement > 0){
				float step = speed * Time.deltaTime;
				float newY = 0;
				
				if (!returning) {
					newY = transform.position.y + step;
					if (newY >= startPos.y + y_movement) {
						newY = startPos.y + y_movement;
						returning = true; 
					}
				} else {
					newY = transform.position.y - step;
					if (newY <= startPos.y) {
						newY = startPos.y;
						returning = false;
					}
				}
				transform.position = new Vector3(transform.position.x, newY, transform.position.z);
			}else{
				float step = speed * Time.deltaTime;
				float newY = 0;
				
				if (!returning) {
					newY = transform.position.y - step;
					if (newY <= startPos.y + y_movement) {
						newY = startPos.y + y_movement;
						returning = true;
					}
				} else {
					newY = transform.position.y + step;
					if (newY >= startPos.y) {
						newY = startPos.y;
						returning = false;
					}
				}
				transform.position = new Vector3(transform.position.x, newY, transform.position.z);
			}
		}

    }
	
	
}
