/*
 * Plays the main menu's entrance and exit animations with iTween, scaling or sliding the title,
 * coin panel and buttons on staggered delays. Awake publishes the instance through the static
 * myScript, Start runs Menu_In once, and Menu_Out reverses it with a button sound and a shorter,
 * shared delay. Both methods only start tweens and return at once; the motion plays out over the
 * following frames.
 */
using UnityEngine;

public class Tween_Menu : MonoBehaviour
{
public static Tween_Menu myScript;

    // short scripts
	public GameObject Panel_Coins;
	public GameObject Btn_Play;
	public GameObject Btn_Set;
	public GameObject Btn_Store;
	public GameObject Btn_Mg;
	public GameObject Btn_Ach;
	public GameObject Btn_Lb;
    public GameObject Btn_Sign;
    public GameObject Tittle;
	
	void Awake ()
	{
        // Other scripts reach the menu through this static; if there is more than one instance,
        // the last to wake holds it.
        myScript = this;
	}
	void Start (){
		Menu_In ();
	}
	void Update (){
       
}
    /// <summary>
    /// The entrance is staggered: title at 0.1 s, coin panel at 1.5 s, Btn_Play at 1.6 s, the three
    /// sliding buttons at 1.75 s and the last three at 1.9 s. For example, the coin panel's 1.0 s
    /// tween ends at 1.5 + 1.0 = 2.5 s.
    /// </summary>
    public void Menu_In()
    {
        iTween.ScaleTo(Tittle, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "islocal", true, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBounce));
 
        iTween.ScaleTo (Panel_Coins.gameObject, iTween.Hash("x",1,"y",1,"time",1.0f,"delay",1.5,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Play.gameObject, iTween.Hash("x",1,"y",1,"time",0.5f,"delay",1.6f,"easetype",iTween.EaseType.easeInOutElastic));
		// These three buttons move to local y -318 instead of scaling; Menu_Out sends them back
		// down to y -1500.
		iTween.MoveTo (Btn_Set.gameObject, iTween.Hash("y",-318,"time",0.75,"islocal",true,"delay",1.75f,"easetype",iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (Btn_Store.gameObject, iTween.Hash("y",-318,"time",0.75,"islocal",true,"delay",1.75f,"easetype",iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (Btn_Mg.gameObject, iTween.Hash("y",-318,"time",0.75,"islocal",true,"delay",1.75f,"easetype",iTween.EaseType.easeInOutElastic));

		iTween.ScaleTo (Btn_Lb.gameObject, iTween.Hash("x",1,"y",1,"time",0.51f,"delay",1.9,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Ach.gameObject, iTween.Hash("x",1,"y",1,"time",0.51f,"delay",1.9,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Sign.gameObject, iTween.Hash("x",1,"y",1,"time",0.51f,"delay",1.9f,"easetype",iTween.EaseType.easeOutElastic));
	}

	public void Menu_Out(){

        // The sound is skipped when no SoundsManager exists, and the tweens below still run
        // without it.
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
        }
        iTween.ScaleTo(Tittle, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "islocal", true, "delay", 0.3f, "easetype", iTween.EaseType.easeOutBounce));
 
        iTween.ScaleTo (Panel_Coins.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0.3f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Play.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0.3f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.MoveTo (Btn_Set.gameObject, iTween.Hash("y",-1500,"time",0.2,"islocal",true,"delay",0.3f,"easetype",iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (Btn_Store.gameObject, iTween.Hash("y",-1500,"time",0.2,"islocal",true,"delay",0.3f,"easetype",iTween.EaseType.easeInOutElastic));
		iTween.MoveTo (Btn_Mg.gameObject, iTween.Hash("y",-1500,"time",0.2,"islocal",true,"delay",0.3f,"easetype",iTween.EaseType.easeInOutElastic));
		iTween.ScaleTo (Btn_Lb.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0.3f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Ach.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0.3f,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Sign.gameObject, iTween.Hash("x",0,"y",0,"time",0.2f,"delay",0.3,"easetype",iTween.EaseType.easeOutElastic));
	}
}
