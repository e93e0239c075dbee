// Stand-in for the interstitial ad plugin: counts the interstitials it was asked to show; no ad, no network.
public class AdmobVNTIS_Interstitial
{
	public static int shown;

	public static void _showInterstitialImmediately()
	{
		shown++;
	}
}
