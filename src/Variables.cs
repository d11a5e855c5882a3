/*
 * Static strings read by other classes: store product identifiers for unlocking acts, share and
 * store page links, and service keys. UnlockScript passes publicKey to IABAndroid.init and buys
 * unlockAllInAppIdentifier.
 */
using UnityEngine;

public class Variables : MonoBehaviour {
	
	public static string inAppIdentifier = " ";	
	
	public static string secondActInAppIdentifier = "com.DALVEREX.aliengame.secondActUnlock";
	public static string thirdActInAppIdentifier = "com.DALVEREX.aliengame.thirdActUnlock";
	public static string fourthActInAppIdentifier = "com.DALVEREX.aliengame.fourthActUnlock";
	public static string unlockAllInAppIdentifier = "com.dalverex.aliengame.unlockallacts";
	
	public static string facebookURL = "https://social.example/fishtank";
	public static string marketLink = "https://market.android.com/details?id=com.talvitix.alienfishtank";
	
	public static string leaderboardIdentifier = "YOUR_LEADERBOARD_ID";
	public static string flurryKey = "YOUR_FLURRY_API_KEY";
	public static string publicKey = "YOUR_BILLING_PUBLIC_KEY";
}
