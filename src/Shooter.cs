/*
 * Fires coins from a pool while `canShot` is true, at most once every `time` seconds. GoldLaunch
 * turns firing on. Releasing the left mouse button or re-enabling the object turns it off. Each
 * shot takes gold according to ShowBet.betValue. If the player cannot pay, the ad panel opens when
 * PublicData's video flag allows, and the unused coin goes back to the pool. When
 * PublicData.canBomb is set, the shooter hides itself and turns on the bomb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Shooter : MonoBehaviour {
    public GameObject gold;
    public GameObject shooter;
    public float time;
    private float timer;
    private float shooterTimer;
    public GameObject bomb;
    public GameObject bombGet;
    public GameObject shooterPos;
    public GameObject adPanel;

    private bool canShot;
    private Renderer renderer;
    private Vector3 pos;
    /// <summary>
    /// The horizontal aim, taken from the shooter's z angle. It is refreshed on each paid shot.
    /// </summary>
    public float x;

    /// <summary>
    /// A LIFO pool. Paid coins are activated and not pushed back here, so it shrinks by one per
    /// paid shot until it is refilled.
    /// </summary>
    public Stack<GameObject> goldPool = new Stack<GameObject>();

    private void Start() {
        renderer = GetComponent<Renderer>();
        AddGoldInPool();
    }

    private void OnEnable() {
        // A shooter that is enabled again stays idle until GoldLaunch is called once more.
        canShot = false;
        shooterPos.SetActive(true);
    }

    private void Update() {
        // The timer keeps counting while idle, so the first shot after GoldLaunch fires at once if
        // more than `time` seconds have passed.
        timer += Time.deltaTime;
        if (Time.frameCount % 10 == 0) {
            // This runs on every tenth frame, which is six times a second at 60 frames per second.
            Resources.UnloadUnusedAssets();
        }
        // The pool is refilled with 10 new coins whenever it runs empty. Only a coin the player
        // could not pay for is pushed back onto it here.
        if (goldPool.Count <= 0) {
            AddGoldInPool();
        }

        if (canShot && timer > time) {
            if (goldPool.Count > 0) {
                GameObject go = goldPool.Pop();
                GoldInitialize(go);
                if (!go.activeSelf) {
                    goldPool.Push(go);
                }
                // The timer is reset even when the player could not pay, so repeated attempts,
                // including ad-panel openings, are spaced by `time` too.
                timer = 0f;
            }
        }
        // GetMouseButtonUp is true only in the frame of release, and that frame stops firing.
        if (Input.GetMouseButtonUp(0)) {
            canShot = false;
        }
        // This is checked every frame, so a bomb is handled in the frame after PublicData.canBomb
        // becomes true.
        CanBomb();
    }

    void CanBomb() {
        // This runs once per flag: the flag is cleared, a bombGet is spawned under the UI at zero
        // scale, and the shooter turns itself off. With the object inactive, Update stops, and
        // OnEnable resets canShot when it returns.
        if (PublicData.canBomb) {
            GameObject go = Instantiate(bombGet);
            go.transform.SetParent(GameObject.FindGameObjectWithTag("UI").transform);
            go.transform.localScale = Vector3.zero;
            go.transform.localPosition = new Vector3(0, 0, 0);
            bomb.SetActive(true);
            PublicData.canBomb = false;
            this.gameObject.SetActive(false);
            shooterPos.SetActive(false);
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Adds 10 new copies of the gold prefab. A coin becomes active only when a shot is paid.
    /// </summary>
    void AddGoldInPool() {
        for (int i = 0; i < 10; i++) {
            goldPool.Push(Instantiate(gold));
        }
    }

    /// <summary>
    /// The entry point that starts firing. Firing continues each `time` interval until the mouse is
    /// released.
    /// </summary>
    public void GoldLaunch() {
        canShot = true;
    }

    /// <summary>
    /// The coin is popped before the gold check. If the player cannot pay, the coin is not shown
    /// and Update returns it to the pool.
    /// </summary>
    void GoldInitialize(GameObject go) {
        // A reused coin has its old motion cleared so it does not carry speed or spin from its
        // previous flight.
        go.GetComponent<Rigidbody>().velocity = Vector3.zero;
        go.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        go.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        // Bets 0, 1, 2 and 3 cost 1, 2, 5 and 10 gold, the same multipliers Monster uses for
        // damage.
        switch (ShowBet.betValue) {
            case 0:
                if (PlayerPrefs.GetInt("Gold") >= 1) {
                    PublicData.AddGold(-1);
                    go.transform.position = new Vector3(0f, 0.2f, 4.66f);
                    go.transform.rotation = new Quaternion(10, 0, 0, 0);
                    // eulerAngles.z is between 0 and 360, so angles above 300 are read as
                    // negative. 350 becomes -10, giving dic.x = -10 / 70 ≈ -0.14. An angle of 20
                    // gives about 0.29.
                    if (shooter.transform.eulerAngles.z > 300) {
                        x = shooter.transform.eulerAngles.z - 360f;
                    } else {
                        x = shooter.transform.eulerAngles.z;
                    }
                    go.GetComponent<Gold>().dic = new Vector3(x / 70, 0.73f, -0.8f);
                    go.GetComponent<Gold>().speed = 180;
                    go.GetComponent<Gold>().isShot = true;
                    go.GetComponent<Gold>().isFall = false;
                    go.SetActive(true);
                } else if(SystemNotify.isVideoReady) {
                    adPanel.SetActive(true);
                }
                break;
            case 1:
                if (PlayerPrefs.GetInt("Gold") >= 2) {
                    PublicData.AddGold(-2);
                    go.transform.position = new Vector3(0f, 0.2f, 4.66f);
                    go.transform.rotation = new Quaternion(10, 0, 0, 0);
                    if (shooter.transform.eulerAngles.z > 300) {
                        x = shooter.transform.eulerAngles.z - 360f;
                    } else {
                        x = shooter.transform.eulerAngles.z;
                    }
                    go.GetComponent<Gold>().dic = new Vector3(x / 70, 0.73f, -0.8f);
                    go.GetComponent<Gold>().speed = 180;
                    go.GetComponent<Gold>().isShot = true;
                    go.GetComponent<Gold>().isFall = false;
                    go.SetActive(true);
                } else if (SystemNotify.isVideoReady) {
                    adPanel.SetActive(true);
                }
                break;
            case 2:
                if (PlayerPrefs.GetInt("Gold") >= 5) {
                    PublicData.AddGold(-5);
                    go.transform.position = new Vector3(0f, 0.2f, 4.66f);
                    go.transform.rotation = new Quaternion(10, 0, 0, 0);
                    if (shooter.transform.eulerAngles.z > 300) {
                        x = shooter.transform.eulerAngles.z - 360f;
                    } else {
                        x = shooter.transform.eulerAngles.z;
                    }
                    go.GetComponent<Gold>().dic = new Vector3(x / 70, 0.73f, -0.8f);
                    go.GetComponent<Gold>().speed = 180;
                    go.GetComponent<Gold>().isShot = true;
                    go.GetComponent<Gold>().isFall = false;
                    go.SetActive(true);
                } else if (SystemNotify.isVideoReady) {
                    adPanel.SetActive(true);
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Gold") >= 10) {
                    PublicData.AddGold(-10);
                    go.transform.position = new Vector3(0f, 0.2f, 4.66f);
                    go.transform.rotation = new Quaternion(10, 0, 0, 0);
                    if (shooter.transform.eulerAngles.z > 300) {
                        x = shooter.transform.eulerAngles.z - 360f;
                    } else {
                        x = shooter.transform.eulerAngles.z;
                    }
                    go.GetComponent<Gold>().dic = new Vector3(x / 70, 0.73f, -0.8f);
                    go.GetComponent<Gold>().speed = 180;
                    go.GetComponent<Gold>().isShot = true;
                    go.GetComponent<Gold>().isFall = false;
                    go.SetActive(true);
                } else if (SystemNotify.isVideoReady) {
                    adPanel.SetActive(true);
                }
                break;
            // Any other bet charges nothing and leaves the coin untouched apart from the reset
            // above.
            default:
                break;
        }

    }
}
