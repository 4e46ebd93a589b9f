using OBJECTS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	#region CONSTANT_MEMBERS

	public enum GameState { AtTarget,AtInGame,AtPause,AtLC,AtLF }
	public enum GameModes { Arcade,TimerAttack,Practice }

	public static GameManager myScript;

	#endregion CONSTANT_MEMBERS

	#region MEMBERS

	[HideInInspector] public bool Is_Mobile;
	public GameObject PlayerObj;

	public GameState GameStateAt;
	public GameModes GameMode;

	public int Arrows_Shooted;
	public int Target_Shooted;

	public GameObject AlphaBG;
	public GameObject PopUp_Practice;
	public GameObject PopUp_LevelTarget;

	// PopUp Count Keeper

	public Text Text_ArrowC;
	public Text Text_LevelC;
	public Text Text_TargetC;

	public bool Is_GameStarted;

	public GameObject mg_BloodEffect;
	public GameObject mg_AppleBlastEffect;

	public GameObject[] Bows;
	public GameObject PracticeObj;

	#endregion MEMBERS

	#region FUNCTIONS


	void Awake()
	{
		myScript = this;
		#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android)
		{
			Is_Mobile = true;
		}else{
			Is_Mobile = false;
		}
		#endif
	}


	void Start () 
	{
		CheckMode();
		if(SoundsManager.myScript != null)
		{
			SoundsManager.myScript.StopAllSounds ();
			SoundsManager.myScript.Sound_PlayBg.GetComponent<AudioSource>().Play ();
			CheckThemeSound();
		}

		if(Application.loadedLevelName == MyGamePrefs.ThemePraciceScene)
		{
			Bows[0].gameObject.SetActive(true);
		}
		else
		{
			for(int i = 0; i < Bows.Length; i++)
			{
				if(i == PlayerPrefs.GetInt(MyGamePrefs.SelectedBow) - 1)
				{
					Bows[i].gameObject.SetActive(true);
				}
				else
				{
					Bows[i].gameObject.SetActive(false);
				}
			}
		}

		Is_ArrowsOver = false;
		Is_CharOver = false;

		#if UNITY_ANDROID
		if(AdsManager.Instance){
			AdsManager.Instance.SetStatus(ReachedPage.InGame,0);
		}
		#endif

		GPlusButtonHandler.Instance.Hide();
	}

	public void CheckMode()
	{
		switch(PlayerPrefs.GetInt(MyGamePrefs.SelectedMode))
		{
		case 1:
			GameMode = GameModes.Arcade;
			Show_LevelTargetPopUp();
			break;
		case 2:
			GameMode = GameModes.TimerAttack;
			Show_LevelTargetPopUpTimer();
			break;
		case 3:
			GameMode = GameModes.Practice;
			Show_PracticePopUp();
			break;
		}
		LevelManager.myScript.AssignTime();
	}

	public void CheckThemeSound()
	{
		if(Application.loadedLevelName == MyGamePrefs.Theme1Scene || Application.loadedLevelName == MyGamePrefs.ThemePraciceScene)
		{
			SoundsManager.myScript.SoundsAmb[0].GetComponent<AudioSource>().Play ();
		}
		if(Application.loadedLevelName == MyGamePrefs.Theme2Scene)
		{
			SoundsManager.myScript.SoundsAmb[1].GetComponent<AudioSource>().Play ();
		}
		if(Application.loadedLevelName == MyGamePrefs.Theme3Scene)
		{
			SoundsManager.myScript.SoundsAmb[2].GetComponent<AudioSource>().Play ();
		}
		if(Application.loadedLevelName == MyGamePrefs.Theme4Scene)
		{
			SoundsManager.myScript.SoundsAmb[3].GetComponent<AudioSource>().Play ();
		}
	}

	public void GameStart()
	{
		GameStateAt = GameState.AtInGame;
	}

	public void Show_PracticePopUp()
	{
		AlphaBG.gameObject.SetActive (true);
		AlphaBG.GetComponent<AlphaScript> ().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript> ().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript> ().AlphFade ();
		
		iTween.ScaleTo (PopUp_Practice.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));

	}

	void Hide_PracticePopUp()
	{
		AlphaBG.GetComponent<AlphaScript> ().AlphaValue = 0.0f;
		AlphaBG.GetComponent<AlphaScript> ().IsNeedImageFalse = true;
		AlphaBG.GetComponent<AlphaScript> ().AlphFade ();
		
		iTween.ScaleTo (PopUp_Practice.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.0f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

		GameStart ();
	}

	public void Load_PracticeMode()
	{
		Hide_PracticePopUp ();

		LevelManager.myScript.Panel_Timer.gameObject.SetActive (false);
		LevelManager.myScript.Panel_ArrowCount.gameObject.SetActive (false);
		LevelManager.myScript.Panel_Target.gameObject.SetActive (false);
		LevelManager.myScript.Panel_Distace.gameObject.SetActive (true);

		PracticeObj.gameObject.SetActive (true);

		Mode_Practise.myScript.StartPracticeMode();
	}

	public void CheckAppleCount_ModeWise()
	{
		if (myScript.GameMode == GameModes.Practice) {
			Mode_Practise.myScript.NextDistance ();
		}

		if (myScript.GameMode == GameModes.Arcade && myScript.Target_Shooted >= LevelManager.myScript.LevelTargetsCount[LevelManager.myScript.SelectedLevel-1]) {
			print ("Level Completed");
			GameStateAt = GameState.AtLC;

			PlayerObj.GetComponentInChildren<PlayerCamera>().enabled = false;
			Tween_LC.myScript.Invoke ("LC_In", 1.0f);
			if (PlayerPrefs.GetInt (MyGamePrefs.SelectedLevel) >= PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels)) {
				PlayerPrefs.SetInt (MyGamePrefs.Unlckd_Levels, PlayerPrefs.GetInt (MyGamePrefs.SelectedLevel) + 1);
			}
			CheckAch_Unlock();
		} 


		if (myScript.GameMode == GameModes.TimerAttack && myScript.Target_Shooted >= LevelManager.myScript.LevelTargetsCount[LevelManager.myScript.SelectedLevel-1]) {
			print ("Level Completed");

			PlayerObj.GetComponentInChildren<PlayerCamera>().enabled = false;
			GameStateAt = GameState.AtLC;
			Tween_LC.myScript.Invoke ("LC_In", 1.0f);
			if (PlayerPrefs.GetInt (MyGamePrefs.SelectedLevel) >= PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels)) {
				PlayerPrefs.SetInt (MyGamePrefs.Unlckd_Levels, PlayerPrefs.GetInt (MyGamePrefs.SelectedLevel) + 1);
			}
			CheckAch_Unlock();
		} 
	}

	public void CheckAch_Unlock()
	{
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= 2) {
			PlayGameServicesHandler.Instance.UnlockAchievement (1);
		}
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= 5) {
			PlayGameServicesHandler.Instance.UnlockAchievement (2);
		}
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= 10) {
			PlayGameServicesHandler.Instance.UnlockAchievement (3);
		}
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= 15) {
			PlayGameServicesHandler.Instance.UnlockAchievement (4);
		}
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= 20) {
			PlayGameServicesHandler.Instance.UnlockAchievement (5);
		}

		char[] stBow = PlayerPrefs.GetString (MyGamePrefs.Unlckd_Bows).ToCharArray ();
		if (stBow [1] == '1') {
			PlayGameServicesHandler.Instance.UnlockAchievement (6);
		}
		if (stBow [2] == '1') {
			PlayGameServicesHandler.Instance.UnlockAchievement (7);
		}
		if (stBow [3] == '1') {
			PlayGameServicesHandler.Instance.UnlockAchievement (8);
		}
		if (PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels) >= 40) {
			PlayGameServicesHandler.Instance.UnlockAchievement (9);
		}
		if (stBow [4] == '1') {
			PlayGameServicesHandler.Instance.UnlockAchievement (10);
		}
	}

	// TARGET  POPUP

	public void Show_LevelTargetPopUp()
	{
		AlphaBG.gameObject.SetActive (true);
		AlphaBG.GetComponent<AlphaScript> ().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript> ().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript> ().AlphFade ();
		
		iTween.ScaleTo (PopUp_LevelTarget.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));

		PlayerObj.transform.position = LevelManager.myScript.LevelPos_Arcade [LevelManager.myScript.SelectedLevel - 1].transform.position;
		PlayerObj.transform.localEulerAngles = LevelManager.myScript.LevelPos_Arcade [LevelManager.myScript.SelectedLevel - 1].transform.localEulerAngles;


		Text_ArrowC.text = "Arrow : " + LevelManager.myScript.LevelArrowCount[LevelManager.myScript.SelectedLevel-1];
		Text_LevelC.text = "Level " + PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel);
		Text_TargetC.text = "Target : "+ LevelManager.myScript.LevelTargetsCount[LevelManager.myScript.SelectedLevel-1];



	}

	void Hide_LevelTargetPopUp()
	{
		AlphaBG.GetComponent<AlphaScript> ().AlphaValue = 0.0f;
		AlphaBG.GetComponent<AlphaScript> ().IsNeedImageFalse = true;
		AlphaBG.GetComponent<AlphaScript> ().AlphFade ();

		iTween.ScaleTo (PopUp_LevelTarget.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.0f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

		GameStart ();
	}

	public void Load_ArcadeMode()
	{
		Hide_LevelTargetPopUp ();

		if (myScript.GameMode == GameModes.TimerAttack) {
			LevelManager.myScript.Panel_Timer.gameObject.SetActive (true);
			LevelManager.myScript.Panel_ArrowCount.gameObject.SetActive (false);
			LevelManager.myScript.Panel_Target.gameObject.SetActive (true);
			LevelManager.myScript.Panel_Distace.gameObject.SetActive (false);
			LevelManager.myScript.IsNeedTimer = true;
		} else if (myScript.GameMode == GameModes.Arcade) {
			LevelManager.myScript.Panel_Timer.gameObject.SetActive (false);
			LevelManager.myScript.Panel_ArrowCount.gameObject.SetActive (true);
			LevelManager.myScript.Panel_Target.gameObject.SetActive (true);
			LevelManager.myScript.Panel_Distace.gameObject.SetActive (false);
		}

		LevelManager.myScript.Levels_Arcade [LevelManager.myScript.SelectedLevel-1].gameObject.SetActive (true);

		myScript.Is_GameStarted = true;
	}

	public void CheckLevelArrows()
	{
		if (myScript.Arrows_Shooted >= LevelManager.myScript.LevelArrowCount [LevelManager.myScript.SelectedLevel - 1] && myScript.Target_Shooted < LevelManager.myScript.LevelTargetsCount [LevelManager.myScript.SelectedLevel - 1]) {
			Is_ArrowsOver = true;
						LevelFailCondition_Spider ();
			Debug.Log ("Level Fail Due to No Arrows" + Is_ArrowsOver);
		}
	}

	public static bool Is_ArrowsOver;
	public static bool Is_CharOver;


	public void LevelFailCondition_Spider()
	{
		if (Is_ArrowsOver == true && Is_CharOver == true) {
			Call_LF (0.0f);
		} else if (Is_ArrowsOver == true && Is_CharOver == false) {
			Tween_LF.myScript.Show_ArrowVidoe ();
		} else if (Is_CharOver == true && Is_ArrowsOver == false) {
			Tween_LF.myScript.Show_CharVideo ();
		}
	}

	public void ResetGame_Arrows()
	{
		LevelManager.myScript.LevelArrowCount [LevelManager.myScript.SelectedLevel - 1] += 5;
		Is_ArrowsOver = false;
		Is_CharOver = false;
	}

	public void ResetGame_Time()
	{
		TimerScript.myScript.TimerTimeInSec += 15.0f;
		TimerScript.myScript.Is_OnlyOnce = false;
	}

	public void Call_LFDueToArrow()
	{
		GameStateAt = GameState.AtLF;
		Call_LF (0.1f);
		ScreenCapture.myScript.TakeScreenShotNow ();
		Tween_LF.myScript.Hide_ArrowVidoe ();
		Tween_LF.myScript.Hide_TimeVideo ();
		Tween_LF.myScript.HideAlphaBG();
	}

	public void Call_LFCharHit()
	{
		Tween_LF.myScript.Hide_CharVideo ();
		ArrowStuck.myScript.CheckCharDead ();
		Tween_LF.myScript.HideAlphaBG();
	}

	public void Show_LevelTargetPopUpTimer()
	{
		AlphaBG.gameObject.SetActive (true);
		AlphaBG.GetComponent<AlphaScript> ().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript> ().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript> ().AlphFade ();
		
		iTween.ScaleTo (PopUp_LevelTarget.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1.0f, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));

		PlayerObj.transform.position = LevelManager.myScript.LevelPos_Arcade [LevelManager.myScript.SelectedLevel - 1].transform.position;
		PlayerObj.transform.localEulerAngles = LevelManager.myScript.LevelPos_Arcade [LevelManager.myScript.SelectedLevel - 1].transform.localEulerAngles;

		int mins = Mathf.CeilToInt (LevelManager.myScript.LevelTime [LevelManager.myScript.SelectedLevel-1]) / 60;
		int d = Mathf.CeilToInt (LevelManager.myScript.LevelTime [LevelManager.myScript.SelectedLevel-1]) % 60;

		Text_ArrowC.text = "Time : "+mins.ToString("00")+" : "+d.ToString("00");

		Text_LevelC.text = "Level " + PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel);
		Text_TargetC.text = "Target : "+ LevelManager.myScript.LevelTargetsCount[LevelManager.myScript.SelectedLevel-1];
	}

	#endregion FUNCTIONS

	public void Call_LF(float Delay)
	{
		PlayerObj.GetComponentInChildren<PlayerCamera>().enabled = false;
		Tween_LF.myScript.Invoke ("LF_In", Delay);
	}

	public void LoadScene(string TempSceneName)
	{
		Time.timeScale = 1.0f;
		if (TempSceneName == "this")
		{
			LoadingManager.SceneName=Application.loadedLevelName;
			Application.LoadLevel("Loading");
		}else{
			LoadingManager.SceneName = TempSceneName;
			Application.LoadLevel("Loading");
		}
	}
}
