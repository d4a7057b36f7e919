// Stand-in for a rewarded ad service: no ad network here, so no ad is ever ready.
public static class csUnityAdManager
{
	public static bool GetReadyToUnityAD() { return false; }
	public static void ShowUnityAd() { }
}
