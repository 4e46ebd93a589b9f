using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu: the coin total, the back key's quit question and the mode buttons.
/// </summary>
public class MenuManager : MonoBehaviour {

	public static MenuManager myScript;
	public Text Text_TotalCoins;

	void Awake()
	{
		myScript = this;
	}

	void Start()
	{
		ShowCoins (PlayerPrefs.GetInt (MyGamePrefs.TotalCoins));
		AdsManager.CoinsAddedEvent += ShowCoins;
		AdsManager.Instance.SetStatus (ReachedPage.Menu);
	}

	void OnDestroy()
	{
		AdsManager.CoinsAddedEvent -= ShowCoins;
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			AdsManager.Instance.ShowAlertDialog ("Do you want to quit?", "Yes", "No", AlertType.Quit);
		}
	}

	void ShowCoins(int Total)
	{
		Text_TotalCoins.text = "" + Total;
	}

	/// <summary>
	/// Mode 1 arcade, 2 timer attack, 3 practice. Practice has no theme, level or bow to choose, so
	/// it goes straight to character selection.
	/// </summary>
	public void Btn_Mode(int Mode)
	{
		PlayerPrefs.SetInt (MyGamePrefs.SelectedMode, Mode);
		if (Mode == 3) {
			LoadingManager.SceneName = MyGamePrefs.CharacterSelectionTheme;
			Application.LoadLevel ("Loading");
		} else {
			Tween_TS.myScript.TS_In ();
		}
	}
}
