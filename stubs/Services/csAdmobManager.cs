// Stand-in for the interstitial ad service: no ad network here, so the ad closes at once and, as
// after a closed ad, the game-over screen is shown.
public class csAdmobManager
{
	public static readonly csAdmobManager Inst = new csAdmobManager();

	public void ShowInterstitialAd()
	{
		csGameManager.Inst.ShowGameOverScreen();
	}
}
