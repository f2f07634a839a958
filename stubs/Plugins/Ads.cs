// Stand-ins for the ad SDKs of the game's Unity project (AdMob, the ad network, StartApp and the
// video ad caller). No ad service can be had here: each prints what it would show, and Rate and
// More Apps give a store address to open.
using UnityEngine;

public static class AdMob
{
	public static void showInterstitial () { Debug.Log ("[ad] AdMob interstitial"); }
}

public static class AdNetwork
{
	// The store listing is not known here: a placeholder application id and publisher.
	const string appId = "com.example.game", publisher = "Example";

	public static void loadAdNetwork () { Debug.Log ("[ad] ad network loaded"); }
	public static void showChartboost () { Debug.Log ("[ad] Chartboost interstitial"); }
	public static string rateUsLink () { return "market://details?id=" + appId; }
	public static string moreAppsLink () { return "market://search?q=pub:" + publisher; }
}

public class StartAppShowScript : MonoBehaviour
{
	public void ShowStartAppInterstitial () { Debug.Log ("[ad] StartApp interstitial"); }
	public void ShowSplash () { Debug.Log ("[ad] StartApp splash"); }
}

public class AddCall : MonoBehaviour
{
	public void ShowunityVideo () { Debug.Log ("[ad] Unity video"); }
}
