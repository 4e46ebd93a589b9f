/*
 * Shows and hides the level-select screen. LS1_In grows the panel, level grid and close button
 * after FadeMaster's fade time, then a second later scrolls the list toward the latest unlocked
 * level; LS1_Out shrinks them back. Tween_LC reads TOTAL_LEVELS to decide whether a next level
 * exists.
 */
using UnityEngine;


using UnityEngine.UI;



public class Tween_LS1 : MonoBehaviour {

	

	public static Tween_LS1 myScript;

	
	public GameObject Panel_LS1;
	public GameObject PanelLevels;
	public GameObject AlphaBG;
	public GameObject Btn_Close;
	public GameObject Btn_Sel;
	public GameObject SetPosObj;
	public static int UnlockedLvlNumbr;

	public Scrollbar levelsScrollbar;

	public const int TOTAL_LEVELS = 20;



	void Awake(){

		myScript = this;

	}



	void Start () 

	{

		// The unlocked count is read once here, and CallSetPos uses this cached value.
		UnlockedLvlNumbr = PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels);

	}





	public void LS1_In()

	{

		Invoke ("ScaleToOne",FadeMaster._instance.GetTime);
		
		iTween.ScaleTo(PanelLevels.gameObject, iTween.Hash( "x",1,"y",1,"time",1f,"delay",0.5f + FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));

		iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash( "x",1,"y",1,"time",1f,"delay",1f + FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));

		Debug.Log ("ls1_in is coming");


		
		Btn_Sel.gameObject.SetActive( false);
		Invoke ("CallSetPos", 1f);
		AllowBtnsPresent.Instance.Come_In ();
	}
	void ScaleToZero(){
		
		Panel_LS1.transform.localScale = Vector3.zero;
	}
	void ScaleToOne(){
		
		Panel_LS1.transform.localScale = Vector3.one;
	}
	public void CallSetPos()
	{
		// Maps the unlocked level to a scrollbar position within a block of ten: 14 unlocked gives
		// (13 % 10) / 9 = 0.33, 10 gives 1, and 1 gives 0.
		int level_num = (UnlockedLvlNumbr - 1) % 10;

		float valToUpdate = level_num / 9f;
		
		// iTween calls UpdateScrollVal by name on every step, so renaming that method stops the
		// scroll animation.
		iTween.ValueTo (gameObject, iTween.Hash ("from", 0.0f, "to", valToUpdate, "onupdate", "UpdateScrollVal"));

	}


	public void UpdateScrollVal(float val)
	{
		levelsScrollbar.value = val;
		Debug.Log ("its not coming to the setpos");
	}

	public void LS1_Out()

	{
		if(SoundsManager.myScript != null){
			SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
		}
		
		Invoke ("ScaleToZero",FadeMaster._instance.GetTime);
		
		iTween.ScaleTo(PanelLevels.gameObject, iTween.Hash( "x",0,"y",0,"time",0.2f,"delay",FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));

		// A zero-time tween hides the close button at once, while the grid takes 0.2 s to shrink.
		iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash( "x",0,"y",0,"time",0f,"delay",FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));

		AllowBtnsPresent.Instance.Go_Out ();
	}

}
