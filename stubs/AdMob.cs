// Stand-in for the AdMob ad plug-in: no ad network is reached here, so every interstitial request fails.
using System;

public static class AdMob
{
	public static event Action receivedAdEvent;
	public static event Action<string> failedToReceiveAdEvent;
	public static event Action interstitialReceivedAdEvent;
	public static event Action<string> interstitialFailedToReceiveAdEvent;

	public static void requestInterstital(string adUnitId, string testDeviceId)
	{
		interstitialFailedToReceiveAdEvent?.Invoke("no ad network can be reached here");
	}
}
