/// <summary>
/// What a rewarded video gives once it is watched; see AdsManager.VideoRewardSuccess.
/// </summary>
public enum RewardType { None, Coins, WatchToResume, Unlock, ResetArrows, ResetTime, ResetChar, CharSelect }
