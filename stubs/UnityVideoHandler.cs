// Stand-in for the Unity Ads plug-in: no ad network is reached. A rewarded video is watched to its
// end at once, unless the engine's part says the network has none.
using UnityEngine;

public class UnityVideoHandler : Service<UnityVideoHandler>
{
	public bool NoVideo;

	public bool ShowRewardedAd()
	{
		if (NoVideo)
			return false;
		Debug.Log("Unity Ads: rewarded video watched");
		AdsManager.Instance.VideoRewardSuccess();
		return true;
	}
}
