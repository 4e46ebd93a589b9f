/*
 * Opens and closes a panel over a dimmed backdrop. Packs_In activates AlphaBG and asks it to fade
 * toward 0.95 alpha, while the panel spins in from a half turn and the panel and close button grow
 * to full size. Packs_Out asks the backdrop to fade to 0 and shrinks both back to zero.
 */
using UnityEngine;

public class Tween_Credits : MonoBehaviour {


	public static Tween_Credits myScript;
	public GameObject Panel_Pack;
	public GameObject AlphaBG;
	public GameObject Btn_Close;

	public void Packs_In()
	{
		AlphaBG.gameObject.SetActive(true);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();

		iTween.RotateFrom(Panel_Pack.gameObject, iTween.Hash("z", 180, "time", 0.5f, "islocal", true, "delay",0, "easetype", iTween.EaseType.easeInOutExpo));
		
		iTween.ScaleTo(Panel_Pack.gameObject, iTween.Hash( "x",1,"y",1,"time",0.25f,"delay",0,"easetype",iTween.EaseType.linear));

		iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash( "x",1,"y",1,"time",0.25f,"delay",0.0f,"easetype",iTween.EaseType.easeOutElastic));
	}

	public void Packs_Out()
	{
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;
		// The hide path pairs alpha 0 with IsNeedImageFalse true, the opposite of the show path;
		// both fields are set before AlphFade runs.
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
		
		// The panel also spins on the way out, over the same 0.25 s as the shrink tweens.
		iTween.RotateFrom(Panel_Pack.gameObject, iTween.Hash("z", 180, "time", 0.25f, "islocal", true, "delay",0, "easetype", iTween.EaseType.easeInOutExpo));
		
		iTween.ScaleTo(Panel_Pack.gameObject, iTween.Hash( "x",0,"y",0,"time",0.25f,"delay",0,"easetype",iTween.EaseType.linear));

		iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash( "x",0,"y",0,"time",0.25f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
	}
}
