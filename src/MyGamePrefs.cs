/*
 * Shared static names: keys for saved settings and progress, star keys for each level, scene names
 * for four themes and practice, and a selected-character index. Nothing here reads or writes
 * storage. Other code reads these values through the class name. The fields are not const or
 * readonly, so any code can reassign them, and every reader then sees the change.
 */
using UnityEngine;

public class MyGamePrefs : MonoBehaviour 
{
	/// <summary>
	/// This class never assigns it, so it stays null until other code sets it.
	/// </summary>
	public static MyGamePrefs myScript;

	public static string Is_NeedTut = "Is_NeedTutA";
	public static string TotalCoins = "TotalCashB";

	public static string SelectedMode = "SelectedModeA";
	public static string SelectedTheme = "SelectedThemeA";
	public static string SelectedLevel = "SelectedLevelA";
	public static string SelectedArrow = "SelectedArrowB";
	public static string SelectedBow = "SelectedBowC";

	public static string Unlckd_Levels = "Unlckd_LevelsA";
	public static string Unlckd_Arrows = "Unlckd_ArrowsB";
	public static string Unlckd_Bows = "Unlckd_BowsC";
	public static string Unlckd_Chars = "Unlckd_CharsA";

	public static string DownloadedGames = "DownloadedGamesA";

	/// <summary>
	/// Forty keys, one per level, starting at index 0: level 12 uses LevelStars[11], and an index
	/// outside 0 to 39 throws.
	/// </summary>
	public static string[] LevelStars = new string[]
	{"LevelStars1",
	"LevelStars2","LevelStars3","LevelStars4","LevelStars5",
	"LevelStars6","LevelStars7","LevelStars8","LevelStars9",
	"LevelStars10","LevelStars11","LevelStars12","LevelStars13",
	"LevelStars14","LevelStars15","LevelStars16","LevelStars17",
	"LevelStars18","LevelStars19","LevelStars20","LevelStars21",
	"LevelStars22","LevelStars23","LevelStars24","LevelStars25",
	"LevelStars26","LevelStars27","LevelStars28","LevelStars29",
	"LevelStars30","LevelStars31","LevelStars32","LevelStars33",
	"LevelStars34","LevelStars35","LevelStars36","LevelStars37",
	"LevelStars38","LevelStars39","LevelStars40"};

	public static string Theme1Scene = "VillageTheme_Levels";
	public static string Theme2Scene = "SnowTheme_Levels";
	public static string Theme3Scene = "ArabicTheme_Levels";
	public static string Theme4Scene = "NightTheme_Levels";
	public static string ThemePraciceScene = "Practise";

	public static string CameFromFace = "CameFromFaceA";
	public static string FacePicStatus = "FacePicStatusA";
	public static string FacePicIsAddedOnce = "FacePicIsAddedOnceA";

	public static string Is_Rated = "Is_RatedA";
	public static string Is_Shared = "Is_SharedB";
	public static string Is_RewardShared = "Is_RewardSharedC";

	public static string Is_NeedHelp = "Is_NeedHelpS";


	/// <summary>
	/// Kept only in memory, starting at 0, and shared by every reader.
	/// </summary>
	public static  int CharacterSelected = 0;
	public static  string CharacterSelectionTheme = "CharacterSelection";

}
