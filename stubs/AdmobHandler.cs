// Stand-in for the AdMob ads plug-in: no ad network is reached. An interstitial shows at once and
// holds further requests for the settings' delay; a rewarded video is loaded and watched to its
// end at once, unless the engine's part says the network has none.
using UnityEngine;

public class AdmobHandler : Service<AdmobHandler>
{
	public bool NoVideo;

	public void RequestInterstitial()
	{
		Debug.Log("Admob: interstitial requested");
	}

	public void ShowIntersitial()
	{
		Debug.Log("Admob: interstitial shown");
		AdsManager.Instance.canRequestAd = false;
		AdsManager.Instance.StartCoroutine(AdsManager.Instance.MakeRequestAdAvailable());
	}

	public void RequestRewardBasedVideo()
	{
		AdsManager.Instance.SendMessage("AdmobVideoHandler", !NoVideo);
		if (!NoVideo)
		{
			Debug.Log("Admob: rewarded video watched");
			AdsManager.Instance.VideoRewardSuccess();
		}
	}
}
