/*
 * Runs the level-complete screen. LC_In plays the sound, starts FadeMaster's fade and pops the
 * title, panel and buttons in on a schedule offset by the fade's duration. It then adds the
 * level's score to the saved coin total, awards stars and notifies the ads, sign-in and
 * leaderboard singletons. Check_Stars compares the arrows used with the level's target count to
 * choose between three stars and two.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_LC : MonoBehaviour {

	public static Tween_LC myScript;
	public GameObject Btn_Retry;
	public GameObject Btn_Home;
	public GameObject Btn_Mg;
	public GameObject Panel_LF;
	public GameObject Ttl_LF;
	public GameObject Btn_Share;
	public GameObject Btn_Next;
	public GameObject Btn_WatchVid;
	public GameObject CoinsPanel;
	public GameObject AlphaBG;
	public Text Text_LevelScore;
	public Text Text_CoinsTotal;
	public Image[] im_Stars;

	void Awake()
	{
		myScript = this;
	}


	void Start () {


	}

	public void LC_In()
	{
		if(SoundsManager.myScript != null){
			SoundsManager.myScript.StopAllSounds();
			SoundsManager.myScript.Sound_LC.GetComponent<AudioSource>().Play();
		}

		// Every delay below adds FadeMaster's GetTime. The title starts at 0.25 s, the panel at
		// 0.5 s and the buttons between 1.5 and 2.1 s after that.
		FadeMaster._instance.DoFadings ();
		AlphaBG.gameObject.SetActive(true);
		
		iTween.ScaleTo(Btn_Retry.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"islocal",true,"delay",1.7f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(Btn_Home.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"islocal",true,"delay",1.5f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"islocal",true,"delay",1.85f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(Btn_Share.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"islocal",true,"delay",2f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.spring));
		// More unlocked levels than TOTAL_LEVELS (20) means no next level exists, so Next is
		// hidden instead of scaled in. For example, 21 unlocked hides it and 20 shows it.
		if(PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels) > Tween_LS1.TOTAL_LEVELS){
			Btn_Next.SetActive(false);
		}
		else{
			iTween.ScaleTo(Btn_Next.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"islocal",true,"delay",2.1f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.spring));
		}

		iTween.ScaleTo(Btn_WatchVid.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"islocal",true,"delay",2f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.spring));
		iTween.ScaleTo(CoinsPanel.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"islocal",true,"delay",2f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.spring));

		iTween.ScaleTo(Panel_LF.gameObject, iTween.Hash( "x",1,"y",1,"time",0.75f,"delay",0.5f + FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutSine));
		iTween.ScaleTo(Ttl_LF.gameObject, iTween.Hash( "x",1,"y",1,"time",0.75f,"delay",0.25f + FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutSine));
		// SelectedLevel counts from 1 and the score array from 0, so level 3 reads
		// _iLevelScore[2].
		Text_LevelScore.text = "Cash : " + LevelManager.myScript._iLevelScore[LevelManager.myScript.SelectedLevel - 1];
		// Each call adds the level score to the saved total again, so LC_In must run once per
		// completed level. The new total feeds the label and the leaderboard.
		PlayerPrefs.SetInt (MyGamePrefs.TotalCoins, PlayerPrefs.GetInt (MyGamePrefs.TotalCoins) + LevelManager.myScript._iLevelScore[LevelManager.myScript.SelectedLevel - 1]);
		Text_CoinsTotal.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);

		Check_Stars ();

		GPlusButtonHandler.Instance.Show ();

		// The ad calls run only when an AdsManager exists. The rate and share dialogs get the
		// level number stored in PlayerPrefs, not LevelManager's SelectedLevel.
		if (AdsManager.Instance) {
						AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);
						AdsManager.Instance.ShowRateDialog (PlayerPrefs.GetInt (MyGamePrefs.SelectedLevel));
			AdsManager.Instance.ShowShareDialog(PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel));
				}
		if(PlayGameServicesHandler.Instance){
			PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(PlayerPrefs.GetInt (MyGamePrefs.TotalCoins));
				}


	}

	/// <summary>
	/// Gives three stars when the arrows given minus the arrows left equal the target count, e.g. 8
	/// given, 3 left and 5 targets. Any other result gives two stars, so a completed level never
	/// scores fewer than two.
	/// </summary>
	void Check_Stars(){	

		if (LevelManager.myScript.LevelTargetsCount [LevelManager.myScript.SelectedLevel - 1] == LevelManager.myScript.LevelArrowCount [LevelManager.myScript.SelectedLevel - 1] - LevelManager.myScript.CurrentArrowCount) {
						Debug.Log ("----Perfect Game Got 3 Stars");


						// Stars pop at fixed delays of 1, 1.25 and 1.5 s, which are not offset by
						// the fade time the way the buttons are.
						iTween.ScaleTo(im_Stars[0].gameObject, iTween.Hash( "x",1,"y",1,"time",0.8f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic));
						iTween.ScaleTo(im_Stars[1].gameObject, iTween.Hash( "x",1,"y",1,"time",0.8f,"delay",1.25f,"easetype",iTween.EaseType.easeOutElastic));
						iTween.ScaleTo(im_Stars[2].gameObject, iTween.Hash( "x",1,"y",1,"time",0.8f,"delay",1.5f,"easetype",iTween.EaseType.easeOutElastic));

						// The code writes 3 whenever the saved value is 3 or less, so only a value
						// above 3 is left as it is.
						if(PlayerPrefs.GetInt(MyGamePrefs.LevelStars[PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) - 1]) <= 3) {

						PlayerPrefs.SetInt (MyGamePrefs.LevelStars [PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) - 1], 3);
						}
				} else {
						Debug.Log ("----Got 2 Stars");
							
					
						iTween.ScaleTo(im_Stars[0].gameObject, iTween.Hash( "x",1,"y",1,"time",0.8f,"delay",1f,"easetype",iTween.EaseType.easeOutElastic));
						iTween.ScaleTo(im_Stars[1].gameObject, iTween.Hash( "x",1,"y",1,"time",0.8f,"delay",1.25f,"easetype",iTween.EaseType.easeOutElastic));

						// A stored 3 is kept: the level list shows the best result.
						if(PlayerPrefs.GetInt(MyGamePrefs.LevelStars[PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) - 1]) < 2) {
						PlayerPrefs.SetInt (MyGamePrefs.LevelStars [PlayerPrefs.GetInt(MyGamePrefs.SelectedLevel) - 1], 2);
						}
				}
		
	}
}
