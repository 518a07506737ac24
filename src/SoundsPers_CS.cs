/*
 * Keeps one persistent audio player across scene loads. The first instance registers itself and
 * survives loading, later duplicates destroy their own object, and Play and Stop drive its
 * AudioSource.
 */
using UnityEngine;

public class SoundsPers_CS : MonoBehaviour {
	
	static SoundsPers_CS instance = null;
 
 	public static SoundsPers_CS Instance {
      get { return instance; }
    }
	
   void Awake() {
		  	
		Debug.Log ("SoundsPers");
		// The early return stops a duplicate from replacing the registered instance.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(this.gameObject);
   }
	
   public void Play() {
		Debug.Log("Play");
		audio.Play();
   }
	
   public void Stop() {
		Debug.Log("Stop");
		audio.Stop();
   }
}
