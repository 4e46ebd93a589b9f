/*
 * Drives one entry in the level-select list: it shows the level number, arrow and target counts
 * and saved stars, and locks or unlocks the play button by comparing LevelNo with the stored
 * unlocked-level count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDetailsManager : MonoBehaviour {
	#region CONSTANT

	public static LevelDetailsManager myScript;

	#endregion CONSTANT

	#region MEMBERS

	public int LevelNo;
	public Text Text_LevelNo;
	public Text Text_ArrowC;
	public Text Text_TargetC;
	public Text Text_BtnPlay;
	public GameObject[] Stars;
	public int StarCount;

	public GameObject LevelPanel;
	public GameObject BtnPlay;

	public Sprite LevelPanelGrey;
	public Sprite BtnPlayGrey;

	public int _iArrowCount;
	public int _iTargetCount;

	#endregion MEMBERS

	#region FUNCTIONS

	void Awake()
	{
		myScript = this;
		// Seeds the unlocked count at 1 on first run, so level 1 starts unlocked and the later
		// comparisons read a real value.
		if (!PlayerPrefs.HasKey (MyGamePrefs.Unlckd_Levels)) {
			PlayerPrefs.SetInt (MyGamePrefs.Unlckd_Levels, 1);
		}
	}

	void Start () 
	{
		Text_LevelNo.text = "Level " + LevelNo;
		Text_ArrowC.text = "Arrows: " + _iArrowCount;
		Text_TargetC.text = "Targets: " + _iTargetCount;

		// LevelNo is 1-based, so level 3 reads the stars key at LevelStars[2].
		StarCount = PlayerPrefs.GetInt (MyGamePrefs.LevelStars [LevelNo - 1]);

		SetStars ();
		CheckLevel_Lock ();
	}
	
	void Update () {
		
	}

	void CheckLevel_Lock()
	{
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= LevelNo) {
			Text_BtnPlay.color = ThemeSelManager.myScript.UnlockedLevelColor;
			BtnPlay.GetComponent<Button> ().enabled = true;
		} else {
			LevelPanel.GetComponent<Image> ().sprite = LevelPanelGrey;
			BtnPlay.GetComponent<Image>().sprite = BtnPlayGrey;
			Text_BtnPlay.text = "Locked";
			Text_BtnPlay.color = Color.black;
			BtnPlay.GetComponent<Button> ().enabled = false;
		}
	}

	public void SetStars()
	{
		for (int i = 0; i < Stars.Length; i++) {
			// With StarCount 2 and three star objects, indices 0 and 1 are shown and index 2 is
			// hidden.
			if(i<StarCount)
			{
				Stars[i].gameObject.SetActive(true);
			}else{
				Stars[i].gameObject.SetActive(false);
			}
		}
	}

	public void NextTo_Upgrade()
	{
		// A press on a locked level does nothing; otherwise the level is stored as SelectedLevel
		// before the upgrade screen opens.
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= LevelNo) {
			PlayerPrefs.SetInt (MyGamePrefs.SelectedLevel, LevelNo);
			Tween_Upgrade.myScript.Upgrade_In();
		}
	}


	#endregion FUNCTIONS
}
