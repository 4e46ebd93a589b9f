using UnityEngine;

/// <summary>
/// The character selection scene. Characters 0 to 3 are father, mother, grandpa and grandma, the
/// order of LevelApples.Characters; Unlckd_Chars holds one character each, '1' for unlocked.
/// </summary>
public class CharSelecCamera : MonoBehaviour {

	public static CharSelecCamera Instance;
	int CharToUnlock;

	void Awake()
	{
		Instance = this;
		if (!PlayerPrefs.HasKey (MyGamePrefs.Unlckd_Chars)) {
			PlayerPrefs.SetString (MyGamePrefs.Unlckd_Chars, "1000");
		}
	}

	/// <summary>
	/// An unlocked character is selected and its level scene loads; a locked one asks for the
	/// unlock video.
	/// </summary>
	public void Btn_Char(int Char)
	{
		if (PlayerPrefs.GetString (MyGamePrefs.Unlckd_Chars) [Char] == '1') {
			MyGamePrefs.CharacterSelected = Char;
			LoadLevelScene ();
		} else {
			CharToUnlock = Char;
			AdsManager.Instance.ShowRewardedVideo (RewardType.CharSelect);
		}
	}

	public void UnlockChar()
	{
		char[] chars = PlayerPrefs.GetString (MyGamePrefs.Unlckd_Chars).ToCharArray ();
		chars [CharToUnlock] = '1';
		PlayerPrefs.SetString (MyGamePrefs.Unlckd_Chars, new string (chars));
		MyGamePrefs.CharacterSelected = CharToUnlock;
	}

	/// <summary>
	/// Practice has its own scene; levels 1-10 play in the first theme's scene, 11-20 the second's,
	/// and so on, as LevelManager maps them.
	/// </summary>
	void LoadLevelScene()
	{
		string[] ThemeScenes = { MyGamePrefs.Theme1Scene, MyGamePrefs.Theme2Scene, MyGamePrefs.Theme3Scene, MyGamePrefs.Theme4Scene };
		if (PlayerPrefs.GetInt (MyGamePrefs.SelectedMode) == 3) {
			LoadingManager.SceneName = MyGamePrefs.ThemePraciceScene;
		} else {
			LoadingManager.SceneName = ThemeScenes [(PlayerPrefs.GetInt (MyGamePrefs.SelectedLevel) - 1) / 10];
		}
		Application.LoadLevel ("Loading");
	}
}
