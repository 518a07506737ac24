using UnityEngine;

public class SoundsPers_Home : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// This relies on SoundsPers_CS having run Awake already; if the instance is null, Play
		// throws.
		SoundsPers_CS cs = SoundsPers_CS.Instance;
		cs.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
