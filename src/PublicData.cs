/*
 * Holds game-wide static flags and wraps saved player counters in PlayerPrefs. Each method reads a
 * key, adds to it and writes it back. Tool counts for All, Barrier, Meteor and Time are clamped to
 * 0 to 9, while Egg, Bomb, Gold and Diamond are not clamped.
 */
using UnityEngine;


public class PublicData : MonoBehaviour {

	public static bool pause;
	public static bool more = true;
	public static bool AllCD = true;
	public static bool BarrierCD = true;
	public static bool MeteorCD = true;
	public static bool TimeCD = true;
	public static bool canBomb;

	public static bool enterCount = true;
	public static bool boss;

	public static bool isPass;

	public static bool canSetEnterCount = true;


	public static void AddExp(int x){
		PlayerPrefs.SetInt ("Exp", PlayerPrefs.GetInt ("Exp") + x);
		// The level-up threshold is 300 * Level + 100, for example 700 at level 2. Below level 20,
		// any surplus is dropped and Exp restarts at 0. At level 20 or above, Exp is held at the
		// threshold.
		if (PlayerPrefs.GetInt ("Exp") >= 300 * PlayerPrefs.GetInt ("Level") + 100) {

			if (PlayerPrefs.GetInt ("Level") < 20) {
				AddLevel (1);
				PlayerPrefs.SetInt ("Exp", 0);
				// The AddLevel key is set to 1 here and is not cleared anywhere in this class.
				PlayerPrefs.SetInt ("AddLevel",1);
			} else {
				PlayerPrefs.SetInt ("Exp", 300 * PlayerPrefs.GetInt ("Level") + 100);
			}
		}
	}

	public static void AddLevel(int x){
		PlayerPrefs.SetInt ("Level", PlayerPrefs.GetInt ("Level") + x);

		// Each level gained adds one spin chance, up to a maximum of 3.
		if (PlayerPrefs.GetInt("SpinChance") < 3) {
			PlayerPrefs.SetInt ("SpinChance", PlayerPrefs.GetInt ("SpinChance") + 1);
		}

	}
		
	public static void AddEnergy(int x){
		PlayerPrefs.SetInt ("Energy", PlayerPrefs.GetInt ("Energy") + x);

		// Reaching 200 energy resets it to 0 and sets canBomb; any surplus above 200 is dropped.
		if(PlayerPrefs.GetInt("Energy") >= 200){
			PlayerPrefs.SetInt ("Energy", 0);
			canBomb = true;
		}
	}

	public static void AddGold(int x){
		PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") + x);
	}
	public static void AddDiamond(int x){
		PlayerPrefs.SetInt ("Diamond", PlayerPrefs.GetInt ("Diamond") + x);
	}

	public static void AddToolAll(int x){
		PlayerPrefs.SetInt ("ToolAll", PlayerPrefs.GetInt ("ToolAll") + x);

		// Clamping happens after the add, so a negative x can spend tools but never takes the
		// count below 0.
		if (PlayerPrefs.GetInt ("ToolAll") > 9) {
			PlayerPrefs.SetInt ("ToolAll", 9);
		}

		if (PlayerPrefs.GetInt ("ToolAll") < 0) {
			PlayerPrefs.SetInt ("ToolAll", 0);
		}

	}

	public static void AddToolBarrier(int x){
		PlayerPrefs.SetInt ("ToolBarrier", PlayerPrefs.GetInt ("ToolBarrier") + x);
		if (PlayerPrefs.GetInt ("ToolBarrier") > 9) {
			PlayerPrefs.SetInt ("ToolBarrier", 9);
		}

		if (PlayerPrefs.GetInt ("ToolBarrier") < 0) {
			PlayerPrefs.SetInt ("ToolBarrier", 0);
		}
	}

	public static void AddToolMeteor(int x){
		PlayerPrefs.SetInt ("ToolMeteor", PlayerPrefs.GetInt ("ToolMeteor") + x);
		if (PlayerPrefs.GetInt ("ToolMeteor") > 9) {
			PlayerPrefs.SetInt ("ToolMeteor", 9);
		}

		if (PlayerPrefs.GetInt ("ToolMeteor") < 0) {
			PlayerPrefs.SetInt ("ToolMeteor", 0);
		}
	}

	public static void AddToolTime(int x){
		PlayerPrefs.SetInt ("ToolTime", PlayerPrefs.GetInt ("ToolTime") + x);
		if (PlayerPrefs.GetInt ("ToolTime") > 9) {
			PlayerPrefs.SetInt ("ToolTime", 9);
		}

		if (PlayerPrefs.GetInt ("ToolTime") < 0) {
			PlayerPrefs.SetInt ("ToolTime", 0);
		}
	}

	public static void AddToolEgg(int x){
		PlayerPrefs.SetInt ("ToolEgg", PlayerPrefs.GetInt ("ToolEgg") + x);
	}

	public static void AddToolBomb(int x){
		PlayerPrefs.SetInt ("ToolBomb", PlayerPrefs.GetInt ("ToolBomb") + x);
	}
}
