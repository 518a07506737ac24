/*
 * Collectible coin that spins about its y axis. The first time the Player enters it, it adds
 * coin_val to the player and spawns a pickup effect. It then reports how many coins remain to the
 * CoinsCounter and destroys itself.
 */
using UnityEngine;

public class Coin_3D_CS : MonoBehaviour {

    public int coin_val = 1;
    public float rotation_speed = 50f;
    Vector3 gearRotation;
    public Transform coinGetPrefab;

    Transform _cacheTransform;

    /// <summary>
    /// This guard stops more trigger entries from paying out again before the deferred Destroy
    /// removes the coin.
    /// </summary>
    bool got = false;

    // Use this for initialization
    void Start () {
        gearRotation = new Vector3(0, rotation_speed, 0);
        _cacheTransform = transform;
    }
    
    // Update is called once per frame
    void Update () {
        // Rotates the coin by rotation_speed degrees per second around y, independent of frame
        // rate.
        _cacheTransform.localEulerAngles += gearRotation * Time.deltaTime;
    }

    void OnTriggerEnter(Collider other) {
        if(other.gameObject.CompareTag("Player")) {
            if(got == false) {
                got = true;

                GameObject playerObj = GameObject.Find("Player");
                Player_3D_3_CS player = playerObj.GetComponent<Player_3D_3_CS>();
                player.AddCoin(coin_val);

                // instatiate coin_get
                Transform coin_get = (Transform) Instantiate(coinGetPrefab, transform.position, Quaternion.identity);
                coin_get.gameObject.SetActive(true);

                GameObject coinsCountObj = GameObject.Find("CoinsCounter");
                CoinsCounter_CS coinsCount = coinsCountObj.GetComponent<CoinsCounter_CS>();

                // coins
                GameObject coins = GameObject.Find("Coins");
                // Destroy only takes effect at the end of the frame, so this count still includes
                // the current coin.
                int all_coins = coins.transform.childCount;

                // send coins count
                coinsCount.GetCoin(all_coins);

                // Example: when the last coin is picked up, it reads a count of 1 and the
                // challenge is completed. With 3 children left, nothing happens.
                if(all_coins <= 1) {
                    player.AllCoinsChallengeOk();
                }

                Destroy(gameObject);
            }

        }
    }

}
