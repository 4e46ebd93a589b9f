/*
 * Holds per-level tables for targets, arrows, time and start positions, all read at SelectedLevel
 * - 1, and every in-game frame rebuilds the arrow and target HUD text from GameManager's shot
 * counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
	#region CONSTANT_MEMBERS

	public static LevelManager myScript;

	#endregion CONSTANT_MEMBERS

	#region MEMBERS

	public bool IsTest;
	public int SelectedLevel;

	public GameObject[] Levels_Arcade;
	public GameObject[] LevelPos_Arcade;

	// Targets and Arrows
	public int[] LevelTargetsCount;
	public int[] LevelArrowCount;
	public int[] LevelTime;

	// Score
	public int[] _iLevelScore;

	public int TargetDistance;
	[HideInInspector]public int[] CurrentTargetCount;
	public int CurrentArrowCount;

	public Text Text_ArrowCount;
	public Text Text_TargetCount;
	public Text Text_Distance;

	public GameObject Panel_Timer;
	public GameObject Panel_ArrowCount;
	public GameObject Panel_Target;
	public GameObject Panel_Distace;

	public bool IsNeedTimer;

	#endregion MEMBERS

	#region FUNCTIONS

	void Awake()
	{
		myScript = this;

		// With IsTest set, SelectedLevel keeps its inspector value instead of the stored
		// preference.
		if (IsTest) {
			
		} else {
			// The stored level is folded into 1 to 10, so level 23 becomes 3; values of 10 or
			// less, or above 40, pass through unchanged.
			SelectedLevel = PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel);

			if(SelectedLevel > 10 && SelectedLevel <= 20)
				SelectedLevel -= 10;
			else if (SelectedLevel > 20 && SelectedLevel <= 30)
				SelectedLevel -= 20;
			else if (SelectedLevel > 30 && SelectedLevel <= 40)
				SelectedLevel -= 30;
		}
	}

	void Start () {
	
	}

	public void AssignTime()
	{
		// Practice leaves the timer as it is; other modes copy this level's seconds into
		// TimerScript.
		if (GameManager.myScript.GameMode != GameManager.GameModes.Practice) {
			TimerScript.myScript.TimerTimeInSec = LevelTime [myScript.SelectedLevel-1];
		}
	}


	void Update () {

		if (GameManager.myScript.GameStateAt == GameManager.GameState.AtInGame) {
			if (GameManager.myScript.GameMode == GameManager.GameModes.Arcade) {
				// Remaining arrows are the level's allowance minus shots taken, so 10 allowed with
				// 4 shot shows 6.
				CurrentArrowCount = LevelArrowCount [SelectedLevel - 1] - GameManager.myScript.Arrows_Shooted;
				Text_ArrowCount.text = "Arrows : " + CurrentArrowCount;

				Text_TargetCount.text = "Target : " + GameManager.myScript.Target_Shooted + " / " + LevelTargetsCount [SelectedLevel - 1];
			} else if (GameManager.myScript.GameMode == GameManager.GameModes.TimerAttack) {
				CurrentArrowCount = 1;

				Text_TargetCount.text = "Target : " + GameManager.myScript.Target_Shooted + " / " + LevelTargetsCount [SelectedLevel - 1];
			} else if (GameManager.myScript.GameMode == GameManager.GameModes.Practice) {
				CurrentArrowCount = 1;
			}
		}
	}

	#endregion FUNCTIONS
}
