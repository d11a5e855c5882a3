// Plain stand-ins for the OpenFeint score service, the Heyzap check-in and Android in-app billing:
// each prints what it is asked. OpenFeint signs in a local player; billing always answers unpaid.
using UnityEngine;

public class OpenFeintFacade
{
	bool initialized;

	public void Init(string name, string productKey, string productSecret, string appId, int flags)
	{
		initialized = true;
		Engine.Print("OpenFeint init " + name);
	}

	public bool isInitialized() { return initialized; }

	public bool isUserLoggedIn() { return initialized; }

	public void UnlockAchievement(int achievementId) { Engine.Print("OpenFeint unlock achievement " + achievementId); }

	public void SubmitScore(string leaderboardId, int score) { Engine.Print("OpenFeint submit score " + score + " to " + leaderboardId); }

	public void OpenDashboard() { Engine.Print("OpenFeint dashboard"); }
}

public static class HeyzapLib
{
	public static void load() { Engine.Print("Heyzap load"); }

	public static void checkin(string message) { Engine.Print("Heyzap checkin: " + message); }
}

public static class IABAndroid
{
	public static void init(string publicKey) { Engine.Print("billing init"); }

	public static void startCheckBillingAvailableRequest() { Engine.Print("billing check available"); }

	public static void purchaseProduct(string productId)
	{
		Engine.Print("billing purchase " + productId + ": unpaid");
		IABAndroidEventListener.purchaseUnderProcess = false;
	}
}

/// <summary>Billing's answers; only a test's own line may set isPurchased.</summary>
public static class IABAndroidEventListener
{
	public static bool isPurchased;
	public static bool purchaseUnderProcess;
}
