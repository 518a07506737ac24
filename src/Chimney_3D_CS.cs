/*
 * Stops the particle emitter from emitting new particles when Broke is called.
 */
using UnityEngine;

public class Chimney_3D_CS : MonoBehaviour {

	public void Broke() {
		gameObject.particleEmitter.emit = false;
	}
}
