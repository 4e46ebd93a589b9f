using UnityEngine;

namespace OBJECTS
{
	/// <summary>
	/// The launched arrow. It sticks in the first thing it hits: an apple breaks and counts as a
	/// target; a character of LevelApples bleeds and asks for the character prompt. In arcade, a
	/// shot that leaves targets standing checks the arrows left.
	/// </summary>
	public class ArrowStuck : MonoBehaviour {

		public static ArrowStuck myScript;
		public Vector3 DeadCharAngles = new Vector3 (-90, 0, 0);
		bool Is_Stuck;
		GameObject HitChar;

		void Awake()
		{
			myScript = this;
		}

		void OnCollisionEnter(Collision collision)
		{
			if (Is_Stuck) {
				return;
			}
			Is_Stuck = true;
			GetComponent<Rigidbody> ().isKinematic = true;

			AppleEffect apple = collision.gameObject.GetComponent<AppleEffect> ();
			if (apple != null) {
				apple.Call_AppleBlast ();
				Text_Up.myScript.TextUpClone (Text_Up.myScript.MainText.GetComponent<GUIText> (), 1, collision.transform.position);
				GameManager.myScript.Target_Shooted++;
				GameManager.myScript.CheckAppleCount_ModeWise ();
			} else if (System.Array.IndexOf (LevelApples.myScript.Characters, collision.gameObject) >= 0) {
				Instantiate (GameManager.myScript.mg_BloodEffect, transform.position, Quaternion.identity);
				HitChar = collision.gameObject;
				GameManager.Is_CharOver = true;
				GameManager.myScript.LevelFailCondition_Spider ();
				return;
			}

			if (GameManager.myScript.GameMode == GameManager.GameModes.Arcade) {
				GameManager.myScript.CheckLevelArrows ();
			}
		}

		/// <summary>
		/// The player turned the character video down: the character falls dead, its apples drop and
		/// the level fails.
		/// </summary>
		public void CheckCharDead()
		{
			HitChar.transform.localEulerAngles = DeadCharAngles;
			LevelApples.myScript.MakeFalseIsKinemetic ();
			GameManager.myScript.GameStateAt = GameManager.GameState.AtLF;
			GameManager.myScript.Call_LF (1.0f);
		}
	}
}
