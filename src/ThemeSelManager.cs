using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The themes screen. CurrentThemeCount is the theme on show, 1 to 4 in the order of MyGamePrefs'
/// theme scenes; theme n opens once level (n - 1) x 10 + 1 is unlocked. ThemeLevels holds each
/// theme's ten levels in the level list.
/// </summary>
public class ThemeSelManager : MonoBehaviour {

	public static ThemeSelManager myScript;
	public Color UnlockedLevelColor;
	public int CurrentThemeCount = 1;
	public Text Text_ThemeName;
	public GameObject[] ThemeLevels;
	public string[] ThemeNames = { "Village", "Snow", "Arabic", "Night" };

	void Awake()
	{
		myScript = this;
	}

	public void Btn_Next()
	{
		if (CurrentThemeCount < 4) {
			CurrentThemeCount++;
			CheckTheme ();
			SetThemeNames ();
		}
	}

	public void Btn_Prev()
	{
		if (CurrentThemeCount > 1) {
			CurrentThemeCount--;
			CheckTheme ();
			SetThemeNames ();
		}
	}

	public void CheckTheme()
	{
		Tween_TS.myScript.Btn_Select1.SetActive (CurrentThemeCount == 1);
		Tween_TS.myScript.Btn_Select2.SetActive (CurrentThemeCount == 2);
		Tween_TS.myScript.Btn_Select3.SetActive (CurrentThemeCount == 3);
		Tween_TS.myScript.Btn_Select4.SetActive (CurrentThemeCount == 4);
		for (int i = 0; i < ThemeLevels.Length; i++) {
			ThemeLevels [i].SetActive (i == CurrentThemeCount - 1);
		}
	}

	public void SetThemeNames()
	{
		Text_ThemeName.text = ThemeNames [CurrentThemeCount - 1];
	}

	public void Btn_SelectTheme()
	{
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= (CurrentThemeCount - 1) * 10 + 1) {
			Tween_LS1.myScript.LS1_In ();
		}
	}
}
