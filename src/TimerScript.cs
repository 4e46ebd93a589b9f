using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The timer attack clock: while LevelManager.IsNeedTimer and in game it counts TimerTimeInSec
/// down on Text_Timer ("mm : ss"); at zero it shows the time prompt once, until Is_OnlyOnce is
/// cleared by more time.
/// </summary>
public class TimerScript : MonoBehaviour {

	public static TimerScript myScript;
	public float TimerTimeInSec;
	public bool Is_OnlyOnce;
	public Text Text_Timer;

	void Awake()
	{
		myScript = this;
	}

	void Update()
	{
		if (!LevelManager.myScript.IsNeedTimer || GameManager.myScript.GameStateAt != GameManager.GameState.AtInGame) {
			return;
		}
		TimerTimeInSec = Mathf.MoveTowards (TimerTimeInSec, 0, Time.deltaTime);

		int mins = Mathf.CeilToInt (TimerTimeInSec) / 60;
		int secs = Mathf.CeilToInt (TimerTimeInSec) % 60;
		Text_Timer.text = mins.ToString ("00") + " : " + secs.ToString ("00");

		if (TimerTimeInSec <= 0 && !Is_OnlyOnce) {
			Is_OnlyOnce = true;
			Tween_LF.myScript.Show_TimeVideo ();
		}
	}
}
