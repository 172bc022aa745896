/*
 * Sets up a pooled coin each time it is enabled. It pushes the rigidbody along dic, then picks
 * material, scale and goldValue from the current bet for shot coins, or from the saved level Index
 * for other coins. On collisions it takes hit and floor effects from the shared Pool stacks. Awake
 * must run first, because it caches the components that OnEnable uses.
 */
using UnityEngine;
using DG.Tweening;

public class Gold : MonoBehaviour {

	public int goldValue;

	public float speed;
	private Renderer renderer;
	public Texture[] goldTexture;
	private Rigidbody rigidbody;
	public GameObject hitEffect;
	public Material[] material;
	public Vector3 dic;

	private Pool pool;
	private bool fall;


	public bool isShot;
	public bool isFall;

	public AudioSource adSource;
	public SoundController sdContorller;
	// Use this for initialization



	void Awake () {
		pool = GameObject.FindGameObjectWithTag ("Pool").GetComponent<Pool>();
		rigidbody = GetComponent<Rigidbody> ();

		renderer = GetComponent<Renderer> ();
	}

	void OnEnable(){

		fall = true;
		// The force is applied on every enable, so speed must be set before the coin is
		// reactivated. For example, speed 180 gives a force of 120 times dic.
		rigidbody.AddForce (dic * speed * 0.666f);

		if (isShot) {
			// Bets 0 to 3 give values 1, 2, 5 and 10. Any other bet keeps the coin's previous
			// material, scale and value.
			switch (ShowBet.betValue) {

			case 0:
				renderer.material = material[0];
				goldValue = 1;
				transform.DOScale (new Vector3 (1.3f, 1, 1.3f), 0.1f);
				break;
			case 1:
				renderer.material = material[1];
				transform.DOScale (new Vector3 (1.35f, 1, 1.35f), 0.1f);
				goldValue = 2;
				break;
			case 2:
				renderer.material = material[2];
				transform.DOScale (new Vector3 (1.4f, 1, 1.4f), 0.1f);
				goldValue = 5;
				break;
			case 3:
				renderer.material = material[3];
				transform.DOScale (new Vector3 (1.45f, 1, 1.45f), 0.1f);
				goldValue = 10;
				break;
			default:
				break;
			}
		} else {
			// Index up to 5 gives value 1, 6 to 10 gives 2, 11 to 15 gives 5, and above 15 gives
			// 10; for example, Index 12 picks material[2]. In this branch the scale is set at once
			// rather than tweened.
			int x = PlayerPrefs.GetInt ("Index");
				if (x <= 5)
				{
				renderer.material = material[0];
				transform.localScale =  new Vector3 (1.3f, 1, 1.3f);
				goldValue = 1;
				} 
			else if (x > 5 && x <=10)
				{
				renderer.material = material[1];
				transform.localScale =  new Vector3 (1.35f, 1, 1.35f);
				goldValue = 2;
				}
				else if(x > 10 && x <= 15)
				{
				renderer.material = material[2];
				transform.localScale =  new Vector3 (1.4f, 1, 1.4f);
				goldValue = 5;
				}
				else if(x > 15 )
				{
				renderer.material = material[3];
				transform.localScale =  new Vector3 (1.45f, 1, 1.45f);
				goldValue = 10;
				}
		}



		if (isShot) {
			adSource.enabled = true;
			sdContorller.enabled = true;
		}



	}
		

	void OnCollisionEnter(Collision col){

		if (isShot) {
			if (col.transform.CompareTag ("Monster")) {
				if (pool.hitEffect.Count > 0) {
					GameObject sc = pool.hitEffect.Pop ();
					sc.transform.position = transform.position + new Vector3 (0, 0, 0.2f);
					sc.transform.rotation = Quaternion.identity;
					sc.SetActive (true);
				}
			}

			// fall is set to true only in OnEnable, so a shot coin plays the floor effect at most
			// once per activation. If the pool is empty, fall stays true and a later contact can
			// still play it.
			if (fall) {
				if (col.transform.CompareTag ("Gold") || col.transform.CompareTag ("Floor")) {
					if (pool.hitFloor.Count > 0) {

						fall = false;

						GameObject fc = pool.hitFloor.Pop ();
						fc.transform.position = transform.position + new Vector3 (0, 0, 0.2f);
						fc.transform.rotation = Quaternion.identity;
						fc.SetActive (true);
					}
				}
			}
		} else {
			
			if (col.transform.CompareTag ("Floor")) {
				if (pool.hitFloor.Count > 0) {

					fall = false;

					GameObject fc = pool.hitFloor.Pop ();
					fc.transform.position = transform.position + new Vector3 (0, 0, 0.2f);
					fc.transform.rotation = Quaternion.identity;
					fc.SetActive (true);
				}
			}
		}
	}


}
