/*
 * Drives the level-failed screen and its three video-offer panels. They all share one dimmed
 * backdrop, AlphaBG, and the flag Is_HoldAtLF. LF_In closes any open arrow offer, shows the
 * backdrop, starts FadeMaster's fade and scales the title, panel and buttons in after the fade's
 * duration. Each Show_ method darkens the backdrop and grows its panel; each Hide_ method turns
 * the backdrop off and shrinks its panel.
 */
using UnityEngine;

public class Tween_LF : MonoBehaviour {

	public static Tween_LF myScript;
	public GameObject Btn_Home;
	public GameObject Btn_Mg;
	public GameObject Btn_Replay;
	public GameObject Panel_LF;
	public GameObject Ttl_LF;
	public GameObject Btn_Video;
	public GameObject Btn_UnlockLevels;
	public GameObject AlphaBG;
	public GameObject ShareImge;
	public GameObject Panel_ArrowVideo;
	public GameObject Panel_TimeVideo;
	public GameObject Panel_CharVideo;

	/// <summary>
	/// LF_In and the Show_ methods set this to true, while Awake and the Hide_ methods set it to
	/// false; HideAlphaBG leaves it unchanged.
	/// </summary>
	public bool Is_HoldAtLF;

	void Awake(){

		myScript = this;
		Is_HoldAtLF = false;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void LF_In()
	{
		if(SoundsManager.myScript != null){
			SoundsManager.myScript.StopAllSounds();
			SoundsManager.myScript.Sound_LF.GetComponent<AudioSource>().Play();
		}

		// This runs first so an open arrow offer closes. It also deactivates AlphaBG and clears
		// Is_HoldAtLF, and the lines below set both again.
		Hide_ArrowVidoe ();

		AlphaBG.gameObject.SetActive(true);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
		FadeMaster._instance.DoFadings ();
		// Delays are counted after GetTime: title at 0.4 s, panel at 0.5 s, Home at 0.55 s, Replay
		// at 0.6 s, Mg at 0.65 s, and Video and UnlockLevels at 0.7 s. With GetTime 1, for
		// example, Home starts at 1.55 s.
		iTween.ScaleTo(Btn_Home.gameObject, iTween.Hash( "x",1f,"y",1f,"time",0.5f, "islocal",true,"delay",0.55f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash( "x",1f,"y",1f,"time",0.5f, "islocal",true,"delay",0.65f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(Btn_Replay.gameObject, iTween.Hash( "x",1,"y",1f,"time",0.3f,"delay",0.6f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.easeOutCubic));
		iTween.ScaleTo(Panel_LF.gameObject, iTween.Hash( "x",1,"y",1,"time",1.0f,"delay",0.5f + FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Ttl_LF.gameObject, iTween.Hash( "x",1,"y",1,"time",1.0f,"delay",0.4f + FadeMaster._instance.GetTime,"easetype",iTween.EaseType.easeOutElastic));
		iTween.ScaleTo(Btn_Video.gameObject, iTween.Hash( "x",1f,"y",1f,"time",0.5f,"islocal",true,"delay",0.7f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.easeOutCirc));
		iTween.ScaleTo(Btn_UnlockLevels.gameObject, iTween.Hash( "x",1,"y",1f,"time",0.5f,"islocal",true,"delay",0.7f + FadeMaster._instance.GetTime ,"easetype",iTween.EaseType.easeOutCubic));

		Is_HoldAtLF = true;

		if (AdsManager.Instance) {
						// The fail ad status uses AdsManager's own levelFailAdDelay and is set
						// only when an AdsManager instance exists.
						AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay);
				}
		GPlusButtonHandler.Instance.Show ();
	}

	/// <summary>
	/// Opens the arrow video offer: the backdrop is set up as in LF_In, then the panel grows over 1
	/// s with no fade delay, and the screen is held.
	/// </summary>
	public void Show_ArrowVidoe()
	{
		AlphaBG.gameObject.SetActive(true);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();

		iTween.ScaleTo(Panel_ArrowVideo.gameObject, iTween.Hash( "x",1,"y",1,"time",1,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		Is_HoldAtLF = true;
	}

	/// <summary>
	/// Closes the offer: AlphaBG is deactivated, then asked to fade to 0, and the panel shrinks in
	/// 0.2 s. The time and character panels below use the same steps.
	/// </summary>
	public void Hide_ArrowVidoe()
	{
		AlphaBG.gameObject.SetActive(false);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
		
		iTween.ScaleTo(Panel_ArrowVideo.gameObject, iTween.Hash( "x",0,"y",0,"time",0.2f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		Is_HoldAtLF = false;
	}

	/// <summary>
	/// Time video offer, with the same sequence as Show_ArrowVidoe, on Panel_TimeVideo.
	/// </summary>
	public void Show_TimeVideo()
	{
		AlphaBG.gameObject.SetActive(true);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
		
		iTween.ScaleTo(Panel_TimeVideo.gameObject, iTween.Hash( "x",1,"y",1,"time",1,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		Is_HoldAtLF = true;
	}
	
	public void Hide_TimeVideo()
	{
		AlphaBG.gameObject.SetActive(false);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
		
		iTween.ScaleTo(Panel_TimeVideo.gameObject, iTween.Hash( "x",0,"y",0,"time",0.2f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		Is_HoldAtLF = false;
	}

	/// <summary>
	/// Character video offer, with the same sequence, on Panel_CharVideo.
	/// </summary>
	public void Show_CharVideo()
	{
		AlphaBG.gameObject.SetActive(true);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0.95f;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = false;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
		
		iTween.ScaleTo(Panel_CharVideo.gameObject, iTween.Hash( "x",1,"y",1,"time",1,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		Is_HoldAtLF = true;
	}

	public void Hide_CharVideo()
	{
		AlphaBG.gameObject.SetActive(false);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
		
		iTween.ScaleTo(Panel_CharVideo.gameObject, iTween.Hash( "x",0,"y",0,"time",0.2f,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		Is_HoldAtLF = false;
	}

	/// <summary>
	/// Turns the backdrop off like the Hide_ methods, but leaves the panels' scale and Is_HoldAtLF
	/// unchanged.
	/// </summary>
	public void HideAlphaBG()
	{
		AlphaBG.gameObject.SetActive(false);
		AlphaBG.GetComponent<AlphaScript>().AlphaValue = 0;
		AlphaBG.GetComponent<AlphaScript>().IsNeedImageFalse = true;
		AlphaBG.GetComponent<AlphaScript>().AlphFade();
	}
}
