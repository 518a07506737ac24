/*
 * Shows the tank chosen by "tank_selected" inside tankContainer, and on click opens the tanks view
 * through a loading scene.
 */
using UnityEngine;

public class ChangeTank_Button_LevelsView_CS : MonoBehaviour {

    public Transform tankContainer;

    public Transform tank_1;
    public Transform tank_2;
    public Transform tank_3;

    // Use this for initialization
    void Start () {
        // GetInt returns 0 for an unset key. 0, or any value other than 1 to 3, falls to the else
        // branch, which stores 1 and shows tank_1.
        int val = PlayerPrefs.GetInt("tank_selected");
        Transform tank;

        if(val == 1) {
            tank = (Transform)Instantiate(tank_1);
        } else if(val == 2) {
            tank = (Transform) Instantiate(tank_2);
        } else if(val == 3) {
            tank = (Transform) Instantiate(tank_3);
        } else {
            PlayerPrefs.SetInt("tank_selected", 1);
            tank = (Transform) Instantiate(tank_1);
        }

        // Setting parent keeps the world scale, which changes localScale. The original x scale is
        // therefore taken first and reapplied to all three axes.
        float originalScale = tank.localScale.x;
        tank.parent = tankContainer;
        tank.localPosition = new Vector3(0, 0, 0);
        tank.localScale = new Vector3(originalScale, originalScale, originalScale);
        tank.gameObject.SetActive(true);
    }
    
    // Update is called once per frame
    void Update () {
    
    }

    void OnClick() {
        // The target scene name is saved so that Load_Scene can read it after the level change.
        PlayerPrefs.SetString("loading_scene", "Tanks_View");
        PlayerPrefs.Save();
        Application.LoadLevel("Load_Scene");
    }
}
