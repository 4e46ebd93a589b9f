/*
 * Pauses the game by freezing Time.timeScale and showing the pause panel and backdrop. Resuming
 * restores normal time and takes one off GameManager's Arrows_Shooted.
 */
using UnityEngine;

public class Tween_Paused : MonoBehaviour {

	// Short Scripts
	public static Tween_Paused myScript;
    public GameObject Panel_Paused;
    public GameObject AlphaBG;

	void Awake (){
		myScript = this;
	}

	void Start () {
	
	}

	void Update () {
	
	}

	public void Paused_In()
	{
		Time.timeScale = 0;
        Panel_Paused.gameObject.SetActive(true);
		AlphaBG.gameObject.SetActive(true);
	}
	public void Paused_Out()
	{
		Time.timeScale = 1;
        GameManager.myScript.Arrows_Shooted--;
        Panel_Paused.gameObject.SetActive(false);
		AlphaBG.gameObject.SetActive(false);
	}
}
