/*
 * Animates the theme selection screen. TS_In grows each button in Btn_Obj in turn and then the
 * next and previous buttons, all after the fade time, and refreshes ThemeSelManager. TS_Out plays
 * a button sound, collapses the buttons with zero-duration tweens and hides Btn_Select1 to
 * Btn_Select4.
 */
using UnityEngine;

public class Tween_TS : MonoBehaviour {

    // Short Scripts
    public static Tween_TS myScript;
    public GameObject[] Btn_Obj;
    public GameObject Btn_Select1;
    public GameObject Btn_Select2;
    public GameObject Btn_Select3;
    public GameObject Btn_Select4;
  
    /// <summary>
    /// These two fields are private but serialized, so they are assigned in the Unity inspector and
    /// not by other scripts.
    /// </summary>
    [SerializeField]
    private GameObject NextBtn;
    [SerializeField]
    private GameObject PrevBtn;


    void Awake (){
        myScript = this;
	}

    public void TS_In()
    {
        // Buttons start 0.1 s apart after the fade time. With a 0.5 s fade, Btn_Obj[3] starts at
        // 0.8 s, while the next and previous buttons start at 1.3 s.
        for (int i = 0; i < Btn_Obj.Length; i++)
            iTween.ScaleTo(Btn_Obj[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", i / 10f + FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutElastic));//Decoration
        iTween.ScaleTo(NextBtn, iTween.Hash("x", 1.0003575f, "y", 1.0003575f, "z", 1f, "time", 1.0f, "delay", 0.8f + FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleTo(PrevBtn, iTween.Hash("x", 1.0003575f, "y", 1.0003575f, "z", 1f, "time", 1.0f, "delay", 0.8f + FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutCirc));
       
        // CheckTheme, then SetThemeNames 0.5 s later, refresh the theme view each time the screen
        // opens.
        ThemeSelManager.myScript.CheckTheme();
        ThemeSelManager.myScript.Invoke("SetThemeNames", 0.5f);
    }
    public void TS_Out()
	{
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
        }
        for (int i = 0; i < Btn_Obj.Length; i++)
            iTween.ScaleTo(Btn_Obj[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0f, "delay", 0 + 0, "easetype", iTween.EaseType.easeOutElastic));//Decoration
        // Unlike the Btn_Obj tweens, these zero-time collapses still wait for the fade time.
        iTween.ScaleTo(NextBtn, iTween.Hash("x", 0, "y", 0, "z", 1f, "time", 0f, "delay", 0 +FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutCirc));
        iTween.ScaleTo(PrevBtn, iTween.Hash("x", 0, "y", 0, "z", 1f, "time", 0f, "delay", 0 + FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutCirc));
        Btn_Select1.gameObject.SetActive(false);
        Btn_Select2.gameObject.SetActive(false);
        Btn_Select3.gameObject.SetActive(false);
        Btn_Select4.gameObject.SetActive(false);
	}
}
