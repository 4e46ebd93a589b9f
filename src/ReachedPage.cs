/// <summary>
/// The pages that AdsManager.SetStatus is told of; the number of each is its ad placement.
/// </summary>
public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }
