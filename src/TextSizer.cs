using UnityEngine;

public class TextSizer : MonoBehaviour {

	public GUIText[] Texts;
	int TextValue;
	public int Value;
	
	void Awake() {
		// Font size scales with screen width: at 1000 px wide and Value 50, each text gets size
		// 20.
		TextValue = Screen.width;
		
		// Zero means unset in the inspector, so it falls back to 50, which also avoids a division
		// by zero.
		if(Value == 0) {
			Value = 50;
		}
	}
	
	// Use this for initialization
	void Start () {
		for(int i = 0; i < Texts.Length; i++) {
			Texts[i].fontSize = TextValue/Value;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
