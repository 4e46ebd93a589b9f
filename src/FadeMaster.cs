using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen fade: an overlay Image with an AlphaScript, which DoFadings turns black and clears
/// over GetTime seconds. Every screen waits GetTime before it shows.
/// </summary>
public class FadeMaster : MonoBehaviour {

	public static FadeMaster _instance;
	public float FadeTime = 0.5f;

	public float GetTime
	{
		get { return FadeTime; }
	}

	void Awake()
	{
		_instance = this;
	}

	public void DoFadings()
	{
		gameObject.SetActive (true);
		GetComponent<Image> ().color = Color.black;
		AlphaScript fade = GetComponent<AlphaScript> ();
		fade.AlphaValue = 0;
		fade.IsNeedImageFalse = true;
		fade.FadeTime = GetTime;
		fade.AlphFade ();
	}
}
