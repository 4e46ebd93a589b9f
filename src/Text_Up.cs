/*
 * Shows floating "+" score labels with GUIText. TextUp reuses this object: it places it at the
 * source label's local x and y, shows the amount, and fades it while it rises. The two clone
 * methods instead instantiate MainText or MainText2 at a world position. Other scripts reach this
 * component through the static myScript, which Awake sets.
 */
using UnityEngine;

public class Text_Up : MonoBehaviour {

	public static Text_Up myScript;
	public GameObject MainText;
	public GameObject MainText2;
	
	public GameObject Clone;
	public GameObject Clone2;


	void Awake()
	{
		myScript = this;
	}



	void Start(){

	}


	void OnEnable(){

	}

	// Update is called once per frame
	void Update ()
	 {

	}



	

	public void TextUp(GUIText Text_Source, int String_ToShow)
	{
		if(Text_Source != null)
		{
			transform.position = new Vector3(Text_Source.transform.localPosition.x, Text_Source.transform.localPosition.y, 50);
			
			
			// The zero-time fade first brings alpha back to 1, so a label still fading from an
			// earlier call starts visible again.
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", 0 ,"delay",0, "easetype", iTween.EaseType.linear));
			
			GetComponent<GUIText>().text = "+" + String_ToShow;

			iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 1 ,"delay",0.1f, "easetype", iTween.EaseType.linear));
			
			iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y + 0.055f, "time", 1, "islocal", true,"delay", 0.01f, "easetype", iTween.EaseType.easeOutSine));

			print ("Text_Up");
		}
	}


	public void TextUpClone(GUIText Text_Source, int String_ToShow, Vector3 Pos)
	{
		if(Text_Source != null)
		{
			// WorldToViewportPoint gives 0..1 screen coordinates, the space GUIText is placed in;
			// Clone keeps only the newest instance, and the font scales with width, e.g. 700 px /
			// 35 = 20.
			Clone = Instantiate(MainText, Camera.main.WorldToViewportPoint(Pos), Quaternion.identity);
			Clone.gameObject.SetActive(true);
			Clone.GetComponent<GUIText>().text = "+1";
			Clone.GetComponent<GUIText>().fontSize = Screen.width / 35;
		}
	}

	public void TextUpClone2(GUIText Text_Source, int String_ToShow, Vector3 Pos)
	{
		if(Text_Source != null)
		{
			Clone2 = Instantiate(MainText2, Camera.main.WorldToViewportPoint(Pos), Quaternion.identity);
			Clone2.gameObject.SetActive(true);
			Clone2.GetComponent<GUIText>().text = "+1";
			Clone2.GetComponent<GUIText>().fontSize = Screen.width / 35;
		}
	}

}
