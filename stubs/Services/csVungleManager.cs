// Stand-in for a second rewarded ad service: no ad network here, so no ad is ever ready.
public static class csVungleManager
{
	public static bool GetReadyToVungle() { return false; }
	public static void ShowVungleAD() { }
}
