// Stand-in for the Vungle ads plug-in: no ad network is reached. A rewarded video is watched to its
// end at once, unless the engine's part says the network has none.
using UnityEngine;

public class VungleAdsHandler : Service<VungleAdsHandler>
{
	public bool NoVideo;

	public void ShowRewardAd()
	{
		if (NoVideo)
		{
			Debug.Log("Vungle: no video");
			return;
		}
		Debug.Log("Vungle: rewarded video watched");
		AdsManager.Instance.VideoRewardSuccess();
	}
}
