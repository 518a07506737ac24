/*
 * Follows a player Transform given through SetPlayer. Each axis of the position is smoothed with
 * SmoothDamp, and the field of view is smoothed toward a zoom target. Until SetPlayer is called,
 * Update does nothing. Awake starts the camera 7 units further back than its resting distance, so
 * it glides in once following begins. SetGravity moves the height offset below the player, and
 * SetShake starts a jitter that fades out.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    float camera_hight = 3.5f;
    float camera_dinstance = 13f;
    float camera_rot_x = 11f;

    float velocity_x = 0.0f;
    float velocity_y = 0.0f;
    float velocity_z = 0.0f;
    
    float velocity_rot_x = 0.0f;

    float smoothTime = 0.3f;
    float smoothTime_y = 0.4f;
    float smoothTime_zoom= 0.4f;

    bool cameraShake = false;

    float cameraShakeStartVal = 0.07f;
    float cameraShakeTimeVal = 0.3f;
    float cameraShakeTimeValOrigin = 0.3f;

    Transform player;

    bool gravity_reverse = false;
    float norm_camera_size = 4;
    float camera_size = 4;
    float velocity_zoom = 0.0f;

    Vector3 targetPos;
    Quaternion targetRot; 

    // Use this for initialization
    void Awake () {
        Camera camPerspective = transform.GetComponent<Camera>();

        // The normal size is the inspector field of view in degrees. Example: 60 gives 45 after
        // ZoomIn.
        norm_camera_size = camPerspective.fieldOfView;
        camera_size = norm_camera_size;

        camPerspective.fieldOfView = camera_size;

        // This local variable hides the player field, so the field stays null here and only
        // SetPlayer fills it.
        Transform player = GameObject.Find("Player_Pos_3D").transform;

        // Example: with the player at (0, 0, 0), the camera starts at (0, 3.5, -20) and targetPos
        // is (0, 3.5, -13).
        transform.position = new Vector3(player.position.x, player.position.y + camera_hight, player.position.z - camera_dinstance - 7);
        targetPos = new Vector3(player.position.x, player.position.y + camera_hight, player.position.z - camera_dinstance);
        transform.LookAt(player.position);
    }

    // Use this for initialization
    void Start () {
    }

    public void SetPlayer(Transform rec_player) {
        player = rec_player;
    }
    public void SetGravity(bool rec_gravityReverse) {
        gravity_reverse = rec_gravityReverse;
    }

    public void ZoomIn() {
        camera_size = norm_camera_size * 0.75f;
    }

    public void ZoomOut() {
        camera_size = norm_camera_size;
    }

    public void SetShake(bool rec_shake) {
        // Once a shake is running, further calls are ignored until it ends, so SetShake(false)
        // cannot cut it short.
        if(cameraShake == false) {
            cameraShake = rec_shake;
        }
    }

    // Update is called once per frame
    void Update () {

        UpdateCamera();
    }

    public void UpdateCamera() {
        if(player == null)
            return;

        targetPos = player.position;

        float tmpHight = camera_hight;
        
        if(gravity_reverse) {
            tmpHight = -camera_hight;
        }

        // The velocity fields carry SmoothDamp's state from frame to frame. x and z settle in 0.3
        // s and y in 0.4 s.
        float posx = Mathf.SmoothDamp(transform.position.x, targetPos.x, ref velocity_x, smoothTime);
        float posy = Mathf.SmoothDamp(transform.position.y, targetPos.y + tmpHight, ref velocity_y, smoothTime_y);
        float posz = Mathf.SmoothDamp(transform.position.z, targetPos.z - camera_dinstance, ref velocity_z, smoothTime);

        if(cameraShake == true) {
            // The jitter is scaled by the time left, so it fades out. Example: at the start it is
            // at most ±0.07 × 0.3 = ±0.021, shrinking to 0 by the end.
            posx = posx + Random.Range(-cameraShakeStartVal, cameraShakeStartVal) * cameraShakeTimeVal;
            posy = posy + Random.Range(-cameraShakeStartVal, cameraShakeStartVal) * cameraShakeTimeVal;

            transform.position = new Vector3(posx, posy, posz);

            targetPos = targetPos + Random.insideUnitSphere * cameraShakeTimeVal;
            transform.LookAt(targetPos);

            cameraShakeTimeVal -= Time.deltaTime;
            if(cameraShakeTimeVal <= 0) {
                // The timer is reset so that the next shake runs for the full 0.3 s.
                cameraShakeTimeVal = cameraShakeTimeValOrigin;
                cameraShake = false;
            } 

        } else {
            transform.position = new Vector3(posx, posy, posz);
            transform.LookAt(targetPos);
        }

    

        Camera cam = transform.GetComponent<Camera>();
        float cameraZoom = 
            Mathf.SmoothDamp(cam.fieldOfView, camera_size, ref velocity_zoom, smoothTime_zoom);
        cam.fieldOfView = cameraZoom;
    }
}
