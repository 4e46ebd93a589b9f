/*
 * Shows and hides a picture pop-up panel. Packs_In starts the shared fade, snaps the panel to full
 * scale once the fade time has passed, then grows its three buttons one after another. Packs_Out
 * shrinks the buttons at once and zeroes the panel after the same fade time.
 */
using UnityEngine;

public class Tween_PicturePopUp : MonoBehaviour {
	
	// Short Scripts
	public static Tween_Paused myScript;
	public GameObject Panel_Pack;
	public GameObject AlphaBG;

	// short scripts
	public GameObject Btn_Close;
	public GameObject Btn_Add;
	public GameObject Btn_No;

	void Start () {
	
	}
	
	void Update () {
	
	}
	public void Packs_In()
	{
		FadeMaster._instance.DoFadings ();
		Invoke ("ScaleToOne", FadeMaster._instance.GetTime);
		
		// Delays count from the fade time: Btn_Add at +1 s, Btn_No at +2 s and Btn_Close last at
		// +4 s. With a 0.5 s fade, the close button starts at 4.5 s.
		iTween.ScaleTo (Btn_Close.gameObject, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",FadeMaster._instance.GetTime + 4.0f,"easetype",iTween.EaseType.easeOutElastic));//close button scale animation 
		
		iTween.ScaleTo (Btn_Add.gameObject, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",FadeMaster._instance.GetTime + 1.0f, "easetype", iTween.EaseType.easeOutElastic));//add selfie button animation
		iTween.ScaleTo (Btn_No.gameObject, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",FadeMaster._instance.GetTime + 2.0f, "easetype", iTween.EaseType.easeOutElastic));//No selfie button animation
	}
	void ScaleToOne()
	{
		Panel_Pack.transform.localScale = new Vector3(1, 1, 1);
	}
	void ScaleToZero()
	{
		Panel_Pack.transform.localScale = Vector3.zero;
	}
	public void Packs_Out()
	{
		Invoke ("ScaleToZero", FadeMaster._instance.GetTime);
		iTween.ScaleTo (Btn_Close.gameObject, iTween.Hash("x",0,"y",0,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Add.gameObject, iTween.Hash("x",0,"y",0,"time",0.1f,"delay",0.0f, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_No.gameObject, iTween.Hash("x",0,"y",0,"time",0.1f,"delay",0.0f, "easetype", iTween.EaseType.easeOutElastic));
	}
}
