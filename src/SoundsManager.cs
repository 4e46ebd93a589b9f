using UnityEngine;

/// <summary>
/// The game's sounds, each an object with an AudioSource. SoundsAmb holds the theme ambiences in
/// theme order.
/// </summary>
public class SoundsManager : MonoBehaviour {

	public static SoundsManager myScript;
	public GameObject Sound_PlayBg;
	public GameObject[] SoundsAmb;
	public GameObject Sound_LC;
	public GameObject Sound_LF;
	public GameObject Sound_Button;

	void Awake()
	{
		myScript = this;
	}

	public void StopAllSounds()
	{
		Sound_PlayBg.GetComponent<AudioSource>().Stop();
		for(int i = 0; i < SoundsAmb.Length; i++)
		{
			SoundsAmb[i].GetComponent<AudioSource>().Stop();
		}
		Sound_LC.GetComponent<AudioSource>().Stop();
		Sound_LF.GetComponent<AudioSource>().Stop();
		Sound_Button.GetComponent<AudioSource>().Stop();
	}
}
