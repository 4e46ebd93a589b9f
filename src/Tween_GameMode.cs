/*
 * Animates the game-mode panel in and out, timed against FadeMaster's GetTime. The panel appears
 * when that time has passed, then the packs pop in one by one, then the close button. GameMode_Out
 * plays the button sound, shrinks everything and calls Tween_Menu to bring the menu back.
 */
using UnityEngine;

public class Tween_GameMode : MonoBehaviour {

	public static Tween_GameMode myScript;
	public GameObject Panel_Pack;
	public GameObject AlphaBG;
	public GameObject Btn_Close;
	public GameObject[] Packs;

	void Awake(){
		myScript = this;	
		// The panel starts at zero scale so that GameMode_In has something to reveal.
		Panel_Pack.transform.localScale = new Vector3(0,0,0);
	}

	public void GameMode_In()
	{

		iTween.ScaleTo(Panel_Pack.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"delay",FadeMaster._instance.GetTime + 0.3f,"easetype",iTween.EaseType.linear));
		Invoke ("ScaleToOne",FadeMaster._instance.GetTime);

		for(int i = 0; i < Packs.Length; i++){

			// Each pack starts 0.2 s after the one before it: with GetTime 0.5, pack 0 starts at
			// 1.7 s, pack 1 at 1.9 s and pack 2 at 2.1 s.
			iTween.ScaleTo(Packs[i].gameObject, iTween.Hash( "x",1,"y",1,"time",1f,"delay",(FadeMaster._instance.GetTime + 1.2) + (i/5f),"easetype",iTween.EaseType.easeOutElastic));
		}

		iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash( "x",1,"y",1,"time",0.5f,"delay",FadeMaster._instance.GetTime + 2f,"easetype",iTween.EaseType.easeOutElastic));
	}

	void ScaleToOne(){

		Panel_Pack.transform.localScale = Vector3.one;
	}

	void ScaleToZero(){
		
		Panel_Pack.transform.localScale = Vector3.zero;
	}

	public void GameMode_Out()
	{
		if(SoundsManager.myScript != null){
			SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
		}
		Invoke ("ScaleToZero",FadeMaster._instance.GetTime);

		for(int i = 0; i < Packs.Length; i++){
			
			iTween.ScaleTo(Packs[i].gameObject, iTween.Hash( "x",0,"y",0,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		}
		
		iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash( "x",0,"y",0,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));

		Tween_Menu.myScript.Menu_In ();
	}
}
