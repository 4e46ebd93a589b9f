/*
 * Animates the settings panel. The component's own object starts at zero scale, and Set_In grows
 * it after a 1 s delay. Set_In also snaps Panel_Store to full scale after the fade time and
 * staggers the text and buttons after that. Set_Out plays a button sound, shrinks the children
 * over 0.2 s at once and zeroes Panel_Store after the fade time.
 */
using UnityEngine;

public class Tween_Set : MonoBehaviour {

	// Short Scripts
	public static Tween_Set myScript;
    public GameObject Panel_Store;
    public GameObject AlphaBG;
	public GameObject Btn_Close;
	public GameObject TextInt;
	public GameObject Btn_Sound;
    public GameObject Btn_Mg;
	public GameObject Btn_Rate;

	void Awake (){
		myScript = this;
		// Set_In depends on this zero start; its scale-up has nothing to grow from otherwise.
		transform.localScale = new Vector3(0,0,0);
	}
	
    public void Set_In()
    {
        // Only this tween uses a fixed delay rather than the fade time. Set_Out never shrinks this
        // object, so later calls find it already at scale one.
        iTween.ScaleTo (gameObject, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",1,"easetype",iTween.EaseType.easeOutElastic));

		Invoke ("ScaleToOne", FadeMaster._instance.GetTime);
        
		// With a 0.5 s fade, TextInt starts at 1.0 s, Btn_Sound, Btn_Mg and Btn_Rate at 1.5 s, and
		// Btn_Close at 1.6 s, where it stops at 0.8 scale.
		iTween.ScaleTo (TextInt.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",0.5+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Sound.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",1.0f+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Mg.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",1.0f+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Close.gameObject, iTween.Hash("x",0.8f,"y",0.8f,"time",0.5f,"delay",1.1f+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Rate.gameObject, iTween.Hash("x",1.0f,"y",1.0f,"time",0.5f,"delay",1.0f+FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutElastic));
	}
	public void Set_Out()
	{
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
        }
        Invoke ("ScaleToZero", FadeMaster._instance.GetTime);
		iTween.ScaleTo (TextInt.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Sound.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
        iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Close.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Rate.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0, "easetype", iTween.EaseType.easeOutElastic));
	}
	void ScaleToOne()
	{
        Panel_Store.transform.localScale = new Vector3(1, 1, 1);
	}
	void ScaleToZero()
	{
        Panel_Store.transform.localScale = Vector3.zero;
	}
}
