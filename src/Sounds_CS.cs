using UnityEngine;

public class Sounds_CS : MonoBehaviour {
	
	
	private static Sounds_CS instance = null;
	
	public static Sounds_CS Instance {
	   get { 
			return instance; 
		}
	}
	
	// Use this for initialization
	void Awake () {
		// Persists only when created in Home or Levels. The first copy stays as Instance; later
		// copies destroy themselves.
		if (Application.loadedLevelName == "Home" || Application.loadedLevelName == "Levels") {
			if (instance != null && instance != this) {
				Destroy(gameObject);
			}
			else {
				instance = this;
			}
			DontDestroyOnLoad(gameObject);
		} else {
			Destroy(gameObject);
		}
	}
	
	// Use this for initialization
	void Start () {
		// The scene check repeats so a copy in any other scene is removed.
		if (Application.loadedLevelName == "Home" || Application.loadedLevelName == "Levels") {
			
		} else {
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
