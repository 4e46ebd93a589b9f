/*
 * Animates the level selection panel and scrolls its level list toward the latest unlocked level.
 * Start loads the unlocked level count from PlayerPrefs into a static shared by all instances.
 * Upgrade_In snaps Panel_LS1 to full scale after the fade time, slides PanelLevels to local y 0,
 * grows the buttons and coin panel, punches the play button and calls CallSetPos. Upgrade_Out
 * collapses the buttons with zero-time tweens and zeroes the panel after the fade time.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tween_Upgrade : MonoBehaviour {

	// Big Objects
	public GameObject Panel_LS1;
	public GameObject PanelLevels;
	public GameObject AlphaBG;
	
	// Short Scripts
	public static Tween_Upgrade myScript;
	public GameObject Btn_Close;
	public GameObject Btn_Video;
	public GameObject Btn_UnlockBows;
    public GameObject CoinsPanel;
    public GameObject PlayBtn;
    public static int UnlockedLvlNumbr = 0;
    public Scrollbar levelsScrollbar;
    public const int TOTAL_LEVELS = 5;
    void Awake (){
		myScript = this;
	}
	void Start () {
		// PlayerPrefs.GetInt returns 0 when this key has never been saved.
		UnlockedLvlNumbr = PlayerPrefs.GetInt (MyGamePrefs.Unlckd_Levels);
	}
	
	void Update () {
	
	}
	
	public void Upgrade_In()
	{

        Invoke("ScaleToOne", FadeMaster._instance.GetTime);
        iTween.MoveTo (PanelLevels.gameObject, iTween.Hash("y",0f,"time",0.5f,"islocal",true,"delay",0.2+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo (Btn_Close.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.5+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Video.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.5+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_UnlockBows.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.5+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(PlayBtn.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.5 + FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(CoinsPanel.gameObject, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.5+ FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutElastic));
        // The punch starts with the fade, before the play button's scale-up at 0.5 s past it.
        iTween.PunchScale(PlayBtn, iTween.Hash("x", 0.07f, "time", 0.2f, "delay", FadeMaster._instance.GetTime));
        CallSetPos();
    }
	public void Upgrade_Out()
	{
        Invoke("ScaleToZero", FadeMaster._instance.GetTime);
        iTween.ScaleTo (Btn_Close.gameObject, iTween.Hash("x",0,"y",0,"time",0.0f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Video.gameObject, iTween.Hash("x",0,"y",0,"time",0.0f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_UnlockBows.gameObject, iTween.Hash("x",0,"y",0,"time",0.0f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(PlayBtn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.0f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(CoinsPanel.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.0f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
    }
	void ScaleToOne()
	{
		Panel_LS1.transform.localScale = Vector3.one;
	}
	void ScaleToZero()
	{
        Panel_LS1.transform.localScale = Vector3.zero;
	}
	public void CallSetPos()
	{
		// Maps the unlocked level to a scroll position that repeats every ten levels. Level 1
		// gives 0, level 5 gives 4/9 ≈ 0.44, level 10 gives 1, and level 11 wraps back to 0. A
		// count of 0 gives -1 % 10 = -1, so the value is -1/9.
		int num=(UnlockedLvlNumbr - 1) % 10;
		float value=num/9f;
		// iTween calls UpdateScrollVal on this object on each update, passing the value eased from
		// 0 to the target.
		iTween.ValueTo (this.gameObject, iTween.Hash("from",0f,"to",value,"onupdate","UpdateScrollVal"));
	}
    public void UpdateScrollVal(float val)
    {
        levelsScrollbar.value =val;
        Debug.Log("its not coming to the setpos");
    }

}
