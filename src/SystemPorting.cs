/*
 * Forwards game events to the Android side as integer codes through one static Java method,
 * saveParam. Fixed actions use small codes, while stage events add the stage number to 20000 or
 * 30000.
 */
using UnityEngine;

public class SystemPorting
{

	//用于兼容系统
	//for android
	private static string androidPkg = "ding.free.coin.dozer.game.Game";

	public static void openMore() {
		sendMessageToAndroid(7);
	}
	public static void openShare() {
		sendMessageToAndroid(1);
	}

	public static void openGood(){
		sendMessageToAndroid(0);
	}

	public static void openExitDialog(){
		sendMessageToAndroid(2);
	}

	public static void openVideoAd(){
		sendMessageToAndroid(8);
	}

	public static void openFullScreenAd(){
		sendMessageToAndroid(3);
	}

	public static void openRateDialog(){
		sendMessageToAndroid(6);
	}

	public static void enterStage(int stage){
		sendMessageToAndroid(20000+stage);
	}

	public static void winStage(int stage){
		sendMessageToAndroid(30000+stage);
	}

	/// <summary>
	/// A new AndroidJavaClass is created and disposed on each call; for example, winStage(3) sends
	/// 30003.
	/// </summary>
	private static void sendMessageToAndroid(int msg){
		using (AndroidJavaClass c = new AndroidJavaClass(androidPkg)) {
			c.CallStatic("saveParam",msg);
		}
	}






}
