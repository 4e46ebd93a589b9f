using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bow screen. Unlckd_Bows holds one character a bow, '1' for unlocked; SelectedBow is 1-based.
/// </summary>
public class UpgradeManager : MonoBehaviour {

	public static UpgradeManager myScript;
	public Text Text_TotalCoins;
	int BowToUnlock;

	void Awake()
	{
		myScript = this;
		// The first bow is open and selected from the start, as level 1 is.
		if (!PlayerPrefs.HasKey (MyGamePrefs.Unlckd_Bows)) {
			PlayerPrefs.SetString (MyGamePrefs.Unlckd_Bows, "10000");
			PlayerPrefs.SetInt (MyGamePrefs.SelectedBow, 1);
		}
	}

	void Start()
	{
		OnBFBConnectSuccess ();
	}

	public void OnBFBConnectSuccess()
	{
		Text_TotalCoins.text = "" + PlayerPrefs.GetInt (MyGamePrefs.TotalCoins);
	}

	/// <summary>
	/// Bow is the button's index from 0; a locked bow asks for the unlock video.
	/// </summary>
	public void Btn_Bow(int Bow)
	{
		if (PlayerPrefs.GetString (MyGamePrefs.Unlckd_Bows) [Bow] == '1') {
			PlayerPrefs.SetInt (MyGamePrefs.SelectedBow, Bow + 1);
		} else {
			BowToUnlock = Bow;
			AdsManager.Instance.ShowRewardedVideo (RewardType.Unlock);
		}
	}

	public string watchSuccess()
	{
		char[] bows = PlayerPrefs.GetString (MyGamePrefs.Unlckd_Bows).ToCharArray ();
		bows [BowToUnlock] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Unlckd_Bows, new string (bows));
		PlayerPrefs.SetInt (MyGamePrefs.SelectedBow, BowToUnlock + 1);
		return new string (bows);
	}

	public void Btn_Play()
	{
		LoadingManager.SceneName = MyGamePrefs.CharacterSelectionTheme;
		Application.LoadLevel ("Loading");
	}
}
