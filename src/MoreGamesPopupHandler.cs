using UnityEngine;

/// <summary>
/// The more-games button: shown while a promoted game is set, it opens that game's store page and
/// marks the install to be checked when the game comes back (AdsManager.OnApplicationPause).
/// </summary>
public class MoreGamesPopupHandler : MonoBehaviour
{
	public static MoreGamesPopupHandler Instance;
	public static bool isInstallingMoreGames;
	public GameObject MoreGameButton;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		MoreGameButton.SetActive(!string.IsNullOrEmpty(AdsManager.Instance.currentPackageMoreGame));
	}

	public void Btn_MoreGame()
	{
		Application.OpenURL("market://details?id=" + AdsManager.Instance.currentPackageMoreGame);
		isInstallingMoreGames = true;
	}
}
