/*
 * Pops a text object out when Is_Pos1 is set: it grows, spins in, drifts to a random x and up 200
 * in local space, then is destroyed.
 */
using UnityEngine;

public class TextUPtween : MonoBehaviour 
{


 	public bool Is_Pos1;
	public bool Is_Pos2;

	// Use this for initialization
	void Start () 
	{
		if(Is_Pos1){
			TextUp1Pos();
		}
	}
	
	// Update is called once per frame
	void Update ()
	 {

	}

	

	
	void TextUp1Pos()
	{
		iTween.ScaleTo(gameObject, iTween.Hash( "x",1,"y",1,"time",1,"delay",0,"easetype",iTween.EaseType.easeOutElastic));
		
		iTween.RotateFrom(gameObject, iTween.Hash("z", -120, "time", 1, "islocal", true,"delay",0, "easetype", iTween.EaseType.easeOutElastic));

		iTween.MoveTo(gameObject, iTween.Hash("x", Random.Range(-50,50), "y", 200, "time", 1, "islocal", true, "delay", 0.01f, "easetype", iTween.EaseType.linear));

		// The tweens end after about 1.01 s, so destruction at 1.5 s waits until they are done.
		Destroy(gameObject, 1.5f);
	}
}
