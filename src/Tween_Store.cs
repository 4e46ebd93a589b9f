/*
 * Animates the store panel. Store_in snaps Panel_Store to full scale once the fade time passes,
 * grows each pack in turn and then the close button. Store_Out plays a button sound, shrinks the
 * packs and close button over 0.25 s at once, and zeroes the panel after the same fade time.
 * Store_in starts no fade itself and only reads its duration.
 */
using UnityEngine;

public class Tween_Store : MonoBehaviour {

	// Big Object
    public GameObject Panel_Store;
    public GameObject AlphaBG;
    // Short Scripts
	public static Tween_Store myScript;
	public GameObject Btn_Close;
    public GameObject[] Packs;


	void Awake (){
		myScript = this;
	}

    public void Store_in()
    {
		Invoke ("ScaleToOne", FadeMaster._instance.GetTime);
        for(int i=0;i<Packs.Length;i++)
        iTween.ScaleTo(Packs[i].gameObject, iTween.Hash("x", 1, "y", 1, "time", 1.0f, "delay", 0.5 + (i / 5f) + FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutElastic));//Decoration
        iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "delay", 1.5f+FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutElastic));
    }
    public void Store_Out()
    {
        if (SoundsManager.myScript != null)
        {
            SoundsManager.myScript.Sound_Button.GetComponent<AudioSource>().Play();
        }
        Invoke ("ScaleToZero", FadeMaster._instance.GetTime);
        for (int i = 0; i < Packs.Length; i++)
            iTween.ScaleTo(Packs[i].gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.25f, "delay", 0 + 0, "easetype", iTween.EaseType.easeOutElastic));//Decoration
		iTween.ScaleTo (Btn_Close.gameObject, iTween.Hash("x",0,"y",0,"time",0.25f,"delay",0.0f,"easetype",iTween.EaseType.easeOutElastic));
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
