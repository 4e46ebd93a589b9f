/*
 * Fades this object's Image and/or Text through random colors: each 0.2-second window eases the
 * color toward a random target, then snaps to it and picks the next one.
 */
using UnityEngine;




using UnityEngine.UI;



public class ColorChange : MonoBehaviour 
{

	public static ColorChange myScript;
	public bool Is_Image;
	public bool Is_Text;
	float timeLeft = 0;
	Color targetColor;


    

	void Awake(){

		myScript = this;

	}



	void Update()
	{
		if(timeLeft <= Time.deltaTime)
		{
			if(Is_Image){

				gameObject.GetComponent<Image>().color = targetColor;
			}

			if(Is_Text){

				gameObject.GetComponent<Text>().color = targetColor;
			}

			targetColor = new Color (Random.value,Random.value,Random.value);
			timeLeft = 0.2f;
		}
		else
		{
			if(Is_Image){
			// The lerp factor deltaTime/timeLeft is this frame's share of the remaining time, so
			// 0.02 s left of 0.2 moves the color a tenth of the way.
			gameObject.GetComponent<Image>().color = Color.Lerp(gameObject.GetComponent<Image>().color, targetColor, Time.deltaTime / timeLeft);
		}

			if(Is_Text){
				gameObject.GetComponent<Text>().color = Color.Lerp(gameObject.GetComponent<Text>().color, targetColor, Time.deltaTime / timeLeft);
			}

			timeLeft -= Time.deltaTime;
		}
	}

}
