/*
 * Opens and closes the in-app pack panel. Packs_In shows a dark backdrop, fills the price labels
 * and starts the shared fade. It then snaps the panel to full scale and staggers each pack's
 * scale-up after the fade time. Packs_Out hides the backdrop and shrinks everything at once, then
 * zeroes the panel after the same fade time.
 */
using UnityEngine;
using UnityEngine.UI;
public class Tween_Packs : MonoBehaviour {
public static Tween_Packs myScript;
    // Big Objects
    public GameObject Panel_Pack;
    public GameObject AlphaBG;

    // Short Objects
	public GameObject Btn_Close;
    public GameObject[] Packs;
    public GameObject BlackBg;
    public Text[] InAppTexts;
	void Awake (){
        myScript = this;
	}

	void Update (){
}

	public void Packs_In()
	{
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
        }
        BlackBg.SetActive(true);
        // Label i reads the string saved under product i's id, or "BUY" if none was saved, so
        // InAppTexts must not be longer than productIds.
        for (int i = 0; i < InAppTexts.Length; i++)
        {
            InAppTexts[i].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[i].id, "BUY");
        }
        FadeMaster._instance.DoFadings();
        Invoke("ScaleToOne", FadeMaster._instance.GetTime);
        for (int i = 0; i < Packs.Length;i++)
        {
            // Pack i starts 0.5 + i/5 s after the fade time; with a 1 s fade, pack 2 starts at 1.9
            // s.
            iTween.ScaleTo(Packs[i].gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f, "delay", 0.5 + (i / 5f) + FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutElastic));//Decoration
        }
        iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f,"delay",1.5f+FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
	}
	public void Packs_Out()
	{
        BlackBg.SetActive(false);
        Invoke("ScaleToZero", FadeMaster._instance.GetTime);
        for (int i = 0; i < Packs.Length; i++)
            iTween.ScaleTo(Packs[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0 + 0, "easetype", iTween.EaseType.easeOutElastic));//Decoration
		iTween.ScaleTo (Btn_Close.gameObject, iTween.Hash("x",0,"y",0,"time",0.25f,"delay",0.0f,"easetype",iTween.EaseType.easeOutElastic));
	}
    void ScaleToOne()
    {
        Panel_Pack.transform.localScale = new Vector3(1,1,1);
    }
    void ScaleToZero()
    {
        Panel_Pack.transform.localScale = Vector3.zero;
    }
}
