using UnityEngine;

public class SystemPorting
{

	//用于兼容系统
	//for android
	private static string androidPkg = "ding.free.coin.dozer.game.Game";

	public static void openMore() {
		sendMesseageToAndroid(7);
	}
	public static void openShare() {
		sendMesseageToAndroid(1);
	}

	public static void openGood(){
		sendMesseageToAndroid(0);
	}

	public static void openExitDialog(){
		sendMesseageToAndroid(2);
	}

	public static void openVideoAd(){
		sendMesseageToAndroid(8);
	}

	public static void openFullScreenAd(){
		sendMesseageToAndroid(3);
	}

	public static void openRateDialog(){
		sendMesseageToAndroid(6);
	}

	public static void enterStage(int stage){
		sendMesseageToAndroid(20000+stage);
	}

	public static void winStage(int stage){
		sendMesseageToAndroid(30000+stage);
	}

	/// <summary>
	/// Every request is one int code passed to the host class's static saveParam; stage events send
	/// 20000 or 30000 plus the stage number, e.g. winning stage 5 sends 30005.
	/// </summary>
	private static void sendMesseageToAndroid(int msg){
		using (AndroidJavaClass c = new AndroidJavaClass(androidPkg)) {
			c.CallStatic("saveParam",msg);
		}
	}






}
