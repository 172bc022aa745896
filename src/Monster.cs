/*
 * Runs one monster. Start sets its HP from the stored Level and Index, may attach a diamond
 * marker, and always attaches one to a boss. Each coin or bomb that hits it takes HP equal to the
 * stored Attack times a bet multiplier. Surviving hits play "Hit", and the hit that empties HP
 * plays "Died" and the death clip. ItemDrop gives energy, experience and random gifts, and Des
 * empties the HP bar and removes the object. A boss kill sets PublicData.isPass, which changes how
 * both of those behave.
 */
using UnityEngine;
using DG.Tweening;

public class Monster : MonoBehaviour {
    private float HPMax;
    private float HPValue;
    public GameObject[] gift;
    public GameObject gold;
    public GameObject sliderHP;
    public GameObject diedEffecf;
    public GameObject eggGet;
    public GameObject diamondGet;
    public GameObject bossEffect;
    public GameObject bossDiedEffect;
    public AudioSource audioSource;
    public AudioClip died;
    public TextMesh text;
    public bool isBoss;
    public GameObject HPEffect;
    /// <summary>
    /// Makes sure a boss death sets isPass and spawns bossDiedEffect only once, even if more hits
    /// land in the same death.
    /// </summary>
    private bool canShowDiedEffect = true;
    private Transform UI;
    public Animator ani;
    // 钻石
    public GameObject diamond;
    public GameObject diamond10;

    /// <summary>
    /// Holds the stored gold amount, which widens the random rolls in Start and ItemDrop.
    /// </summary>
    private int x;
    private int giftBoxFall;
    /// <summary>
    /// Set once in Start as Lucky / 10 with integer division (Lucky 25 gives 2). ItemDrop reuses it
    /// to widen its gift bands.
    /// </summary>
    private int increase;

    /// <summary>
    /// For a boss, this picks the smaller scale of 1.1 instead of 1.3. It also places any diamond
    /// marker higher, at 1.15 instead of 0.85.
    /// </summary>
    public bool isDeath;
    /// <summary>
    /// Set in Start when the diamond roll succeeds. ItemDrop then adds an extra gift[6].
    /// </summary>
    private bool dropDiamond;

    private void Start() {

        if (isBoss) {
            bossEffect.SetActive(true);
            if (isDeath) {
                this.transform.localScale = Vector3.one * 1.1f;
            } else {
                this.transform.localScale = Vector3.one * 1.3f;
            }
        }

        // An object tagged "UI" must exist in the scene, or reading .transform here throws.
        UI = GameObject.FindGameObjectWithTag("UI").transform;
        // HPJudge must run before HPValue is set from HPMax. HPValue is still 0 during HPJudge, so
        // its bar scale is 0 until the line below sets it again.
        HPJudge();

        HPValue = HPMax;
        this.text.text = HPValue + "/" + HPMax;
        ani = this.GetComponent<Animator>();

        this.sliderHP.transform.localScale = new Vector3(HPValue / HPMax, 1, 1);
        x = PlayerPrefs.GetInt("Gold");
        // Random.Range with ints leaves out the top value, so the roll runs from 0 to 999 + Gold.
        // More gold makes the diamond window below less likely.
        giftBoxFall = Random.Range(0, 1000 + x);
        increase = PlayerPrefs.GetInt("Lucky") / 10;
        // With Lucky 30 (increase 3), the window is 518 < roll < 546, which is 27 winning values.
        // That is about 2.7% when gold is 0.
        if (giftBoxFall > 500 + increase * 6 && giftBoxFall < 525 + increase * 7) {
            dropDiamond = true;
            GameObject diamonds = Instantiate(diamond);
            diamonds.transform.SetParent(this.transform);
            diamonds.transform.localScale = Vector3.one * 0.7f;
            if (isDeath) {
                diamonds.transform.localPosition = new Vector3(0f, 1.15f, 0.15f);
            } else {
                diamonds.transform.localPosition = new Vector3(0f, 0.85f, 0.15f);
            }
        }
        // A boss always gets the diamond10 marker, placed the same way as the random diamond.
        if (isBoss) {
            GameObject diamonds = Instantiate(diamond10);
            diamonds.transform.SetParent(this.transform);
            diamonds.transform.localScale = Vector3.one * 0.7f;
            if (isDeath) {
                diamonds.transform.localPosition = new Vector3(0f, 1.15f, 0.15f);
            } else {
                diamonds.transform.localPosition = new Vector3(0f, 0.85f, 0.15f);
            }
        }
    }

    private void OnCollisionEnter(Collision col) {
        // Once HP reaches 0, further collisions are ignored.
        if (this.HPValue > 0) {
            if (col.transform.CompareTag("Gold")) {
                // Coins whose Gold.isFall is true do no damage.
                if (!col.gameObject.GetComponent<Gold>().isFall) {
                    // Bets 0, 1, 2 and 3 multiply Attack by 1, 2, 5 and 10. Any other betValue
                    // does no damage, but the hit animation below still plays.
                    if (ShowBet.betValue == 0) {
                        this.HPValue -= PlayerPrefs.GetInt("Attack") * 1;
                        ShowHPReduce(PlayerPrefs.GetInt("Attack") * 1);
                        this.text.text = HPValue + "/" + HPMax;
                    } else if (ShowBet.betValue == 1) {
                        this.HPValue -= PlayerPrefs.GetInt("Attack") * 2;
                        ShowHPReduce(PlayerPrefs.GetInt("Attack") * 2);
                        this.text.text = HPValue + "/" + HPMax;
                    } else if (ShowBet.betValue == 2) {
                        this.HPValue -= PlayerPrefs.GetInt("Attack") * 5;
                        ShowHPReduce(PlayerPrefs.GetInt("Attack") * 5);
                        this.text.text = HPValue + "/" + HPMax;
                    } else if (ShowBet.betValue == 3) {
                        this.HPValue -= PlayerPrefs.GetInt("Attack") * 10;
                        ShowHPReduce(PlayerPrefs.GetInt("Attack") * 10);
                        this.text.text = HPValue + "/" + HPMax;
                    }
                    if (this.HPValue > 0) {
                        ani.SetTrigger("Hit");
                        // The hit sound comes from enabling the source, and HideSound disables it
                        // 0.5 s later. Hits that land while it is still on do not start it again.
                        if (!audioSource.enabled) {
                            Sequence s = DOTween.Sequence();
                            audioSource.enabled = true;
                            s.AppendInterval(0.5f).OnComplete(HideSound);
                        }
                    } else {
                        if (isBoss) {
                            // HP is set to exactly 0 so the text and bar never show a negative
                            // value after overkill.
                            this.HPValue = 0;
                            ani.SetTrigger("Died");
                            this.text.text = HPValue + "/" + HPMax;
                            if (canShowDiedEffect) {
                                // isPass makes ItemDrop skip the random gift bands and makes Des
                                // destroy at once.
                                PublicData.isPass = true;
                                canShowDiedEffect = false;
                                Instantiate(bossDiedEffect, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
                            }
                            // A hit sound still on would keep the death clip out, so it is cut first.
                            audioSource.enabled = false;
                            if (!audioSource.enabled) {
                                Sequence s = DOTween.Sequence();
                                audioSource.clip = died;
                                audioSource.enabled = true;
                                s.AppendInterval(0.5f).OnComplete(HideSound);
                            }
                        } else {
                            this.HPValue = 0;
                            ani.SetTrigger("Died");
                            this.text.text = HPValue + "/" + HPMax;
                            // A hit sound still on would keep the death clip out, so it is cut first.
                            audioSource.enabled = false;
                            if (!audioSource.enabled) {
                                Sequence s = DOTween.Sequence();
                                audioSource.clip = died;
                                audioSource.enabled = true;
                                s.AppendInterval(0.5f).OnComplete(HideSound);
                            }
                        }

                    }
                    // The bar's x scale is the fraction left: 30 of 40 HP gives 0.75.
                    this.sliderHP.transform.localScale = new Vector3(HPValue / HPMax, 1, 1);
                }

            } else if (col.transform.CompareTag("Bomb")) {
                // Bombs do three times the coin damage and have no isFall check: Attack 4 at bet 2
                // takes 3 × 20 = 60.
                if (ShowBet.betValue == 0) {
                    this.HPValue -= 3 * (PlayerPrefs.GetInt("Attack") * 1);
                    ShowHPReduce(3 * (PlayerPrefs.GetInt("Attack") * 1));
                    this.text.text = HPValue + "/" + HPMax;
                } else if (ShowBet.betValue == 1) {
                    this.HPValue -= 3 * (PlayerPrefs.GetInt("Attack") * 2);
                    ShowHPReduce(3 * (PlayerPrefs.GetInt("Attack") * 2));
                    this.text.text = HPValue + "/" + HPMax;
                } else if (ShowBet.betValue == 2) {
                    this.HPValue -= 3 * (PlayerPrefs.GetInt("Attack") * 5);
                    ShowHPReduce(3 * (PlayerPrefs.GetInt("Attack") * 5));
                    this.text.text = HPValue + "/" + HPMax;
                } else if (ShowBet.betValue == 3) {
                    this.HPValue -= 3 * (PlayerPrefs.GetInt("Attack") * 10);
                    ShowHPReduce(3 * (PlayerPrefs.GetInt("Attack") * 10));
                    this.text.text = HPValue + "/" + HPMax;
                }
                if (this.HPValue > 0) {
                    ani.SetTrigger("Hit");
                    if (!audioSource.enabled) {
                        Sequence s = DOTween.Sequence();
                        audioSource.enabled = true;
                        s.AppendInterval(0.5f).OnComplete(HideSound);
                    }
                } else {

                    if (isBoss) {
                        this.HPValue = 0;
                        ani.SetTrigger("Died");
                        this.text.text = HPValue + "/" + HPMax;
                        if (canShowDiedEffect) {
                            PublicData.isPass = true;
                            canShowDiedEffect = false;
                            Instantiate(bossDiedEffect, transform.position + new Vector3(0, 0.5f, 0), Quaternion.identity);
                        }
                        // A hit sound still on would keep the death clip out, so it is cut first.
                        audioSource.enabled = false;
                        if (!audioSource.enabled) {
                            Sequence s = DOTween.Sequence();
                            audioSource.clip = died;
                            audioSource.enabled = true;
                            s.AppendInterval(0.5f).OnComplete(HideSound);
                        }
                    } else {
                        this.HPValue = 0;
                        ani.SetTrigger("Died");
                        this.text.text = HPValue + "/" + HPMax;
                        // A hit sound still on would keep the death clip out, so it is cut first.
                        audioSource.enabled = false;
                        if (!audioSource.enabled) {
                            Sequence s = DOTween.Sequence();
                            audioSource.clip = died;
                            audioSource.enabled = true;
                            s.AppendInterval(0.5f).OnComplete(HideSound);
                        }
                    }
                }
                this.sliderHP.transform.localScale = new Vector3(HPValue / HPMax, 1, 1);
            }
        }
    }

    /// <summary>
    /// Sets HPMax as (Index + 1) × a factor chosen by Level. Bosses use 20, 30 or 40 for Level
    /// below 5, 5 to 9, and 10 or more. Other monsters use 5, 10 or 15. A boss at Level 7 with
    /// Index 2 gets 3 × 30 = 90.
    /// </summary>
    void HPJudge () {
        if (isBoss) {
            if (PlayerPrefs.GetInt("Level") < 5) {
                HPMax = (PlayerPrefs.GetInt("Index") + 1) * 20;
            } else if (PlayerPrefs.GetInt("Level") >= 5 && PlayerPrefs.GetInt("Level") < 10) {
                HPMax = (PlayerPrefs.GetInt("Index") + 1) * 30;
            } else if (PlayerPrefs.GetInt("Level") >= 10) {
                HPMax = (PlayerPrefs.GetInt("Index") + 1) * 40;
            }
        } else {
            if (PlayerPrefs.GetInt("Level") < 5) {
                HPMax = (PlayerPrefs.GetInt("Index") + 1) * 5;
            } else if (PlayerPrefs.GetInt("Level") >= 5 && PlayerPrefs.GetInt("Level") < 10) {
                HPMax = (PlayerPrefs.GetInt("Index") + 1) * 10;
            } else if (PlayerPrefs.GetInt("Level") >= 10) {
                HPMax = (PlayerPrefs.GetInt("Index") + 1) * 15;
            }
        }
        // HPValue is whatever it was when HPJudge is called, which is 0 during Start.
        this.sliderHP.transform.localScale = new Vector3(HPValue / HPMax, 1, 1);
    }

    /// <summary>
    /// Empties the HP display. Before a boss kill, the monster is hidden at once and destroyed 3 s
    /// later. After a boss kill, it is destroyed immediately.
    /// </summary>
    public void Des() {
        this.HPValue = 0;
        this.text.text = HPValue + "/" + HPMax;
        this.sliderHP.transform.localScale = new Vector3(HPValue / HPMax, 1, 1);
        if (!PublicData.isPass) {
            this.gameObject.SetActive(false);
            Destroy(this.gameObject, 3f);
        } else {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Gives 10 energy and Index × 2 + 10 experience, then rolls for gifts. The roll range is 0–999
    /// below 50 gold, 0–2999 below 5000, and 0–4999 otherwise, so richer players hit the bands less
    /// often.
    /// </summary>
    private void ItemDrop() {
        PublicData.AddEnergy(10);
        PublicData.AddExp(PlayerPrefs.GetInt("Index") * 2 + 10);
        x = PlayerPrefs.GetInt("Gold");
        if (x < 50) {
            giftBoxFall = Random.Range(0, 1000);
        } else if (x >= 50 && x < 5000) {
            giftBoxFall = Random.Range(0, 3000);
        } else {
            giftBoxFall = Random.Range(0, 5000);
        }
        // Random gifts come only before a boss kill. The diamond and boss gifts below do not
        // depend on that.
        if (!PublicData.isPass) {
            // With increase 0, the bands are 1–99, 101–199, 201–299, 301–399, 401–449, 451–499 and
            // 501–524. A roll of 0 or exactly on a band edge drops nothing. Each band's limits
            // move up by a multiple of increase.
            if (giftBoxFall > 0 && giftBoxFall < 100 + increase) {
                Instantiate(gift[0], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
            }
            else if (giftBoxFall > 100 + increase && giftBoxFall < 200 + increase * 2) {
                Instantiate(gift[1], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
            }
            else if (giftBoxFall > 200 + increase * 2 && giftBoxFall < 300 + increase * 3) {
                Instantiate(gift[2], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
            }
            else if (giftBoxFall > 300 + increase * 3 && giftBoxFall < 400 + increase * 4) {
                Instantiate(gift[3], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
            }
            else if (giftBoxFall > 400 + increase * 4 && giftBoxFall < 450 + increase * 5) {
                Instantiate(gift[4], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
            }
            else if (giftBoxFall > 450 + increase * 5 && giftBoxFall < 500 + increase * 6) {
                Instantiate(gift[5], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
            }
            else if (giftBoxFall > 500 + increase * 6 && giftBoxFall < 525 + increase * 7) {
                Instantiate(gift[6], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
            }
        }
        // This comes from the roll in Start, so a monster that showed a diamond always adds
        // gift[6], and may drop a second one from the bands above.
        if (dropDiamond) {
            Instantiate(gift[6], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
        }
        // BOSS
        if (isBoss) {
            // gift needs at least 8 entries because index 7 is used for bosses.
            Instantiate(gift[7], new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(0.6f, 1f), Random.Range(2.6f, 2.9f)), Quaternion.identity);
        }
    }

    /// <summary>
    /// The parameter x hides the field x. The effect is placed 0.8 above the monster through
    /// parenting and then unparented. That keeps its world position but stops it following the
    /// monster, so the 0.05 scale set next is a world scale.
    /// </summary>
    void ShowHPReduce(int x) {
        GameObject go = Instantiate(HPEffect);
        go.GetComponent<ShowHPReduce>().value = x;
        go.transform.SetParent(this.transform);
        go.transform.localPosition = new Vector3(0, 0.8f, 0);
        go.transform.SetParent(null);
        go.transform.rotation = new Quaternion(0, 180, 0, 0);
        go.transform.localScale = Vector3.one * 0.05f;
        go.SetActive(true);
    }

    /// <summary>
    /// DOTween calls this 0.5 s after a sound starts. Disabling the source stops the sound and lets
    /// the next hit turn it on again.
    /// </summary>
    void HideSound(){
        audioSource.enabled = false;
    }
}
