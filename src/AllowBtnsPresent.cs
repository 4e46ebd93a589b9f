using UnityEngine;

/// <summary>
/// The buttons that come with the level list after the fade and go with it.
/// </summary>
public class AllowBtnsPresent : MonoBehaviour {

	public static AllowBtnsPresent Instance;
	public GameObject[] Btns;

	void Awake()
	{
		Instance = this;
	}

	public void Come_In()
	{
		for (int i = 0; i < Btns.Length; i++) {
			iTween.ScaleTo (Btns [i], iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", FadeMaster._instance.GetTime, "easetype", iTween.EaseType.easeOutElastic));
		}
	}

	public void Go_Out()
	{
		for (int i = 0; i < Btns.Length; i++) {
			iTween.ScaleTo (Btns [i], iTween.Hash ("x", 0, "y", 0, "time", 0f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		}
	}
}
