using UnityEngine;

namespace OBJECTS
{
	/// <summary>
	/// The player's aim. While in game and not held by a prompt, a drag turns the aim and a release
	/// fires an arrow from the Arrow template, counted in GameManager.Arrows_Shooted; in arcade
	/// only while arrows are left.
	/// </summary>
	public class PlayerCamera : MonoBehaviour {

		public GameObject Arrow;
		public float Sensitivity = 0.1f;
		public float Power = 2000f;
		Vector3 LastTouch;

		void Update()
		{
			if (GameManager.myScript.GameStateAt != GameManager.GameState.AtInGame || Tween_LF.myScript.Is_HoldAtLF) {
				return;
			}
			if (Input.GetMouseButtonDown (0)) {
				LastTouch = Input.mousePosition;
			} else if (Input.GetMouseButton (0)) {
				Vector3 drag = Input.mousePosition - LastTouch;
				transform.localEulerAngles += new Vector3 (-drag.y * Sensitivity, drag.x * Sensitivity, 0);
				LastTouch = Input.mousePosition;
			}
			if (Input.GetMouseButtonUp (0)) {
				if (GameManager.myScript.GameMode == GameManager.GameModes.Arcade && LevelManager.myScript.CurrentArrowCount <= 0) {
					return;
				}
				Shoot ();
			}
		}

		void Shoot()
		{
			GameManager.myScript.Arrows_Shooted++;
			GameObject arrow = Instantiate (Arrow, transform.position, Quaternion.identity);
			arrow.transform.localEulerAngles = transform.localEulerAngles;
			arrow.SetActive (true);
			arrow.GetComponent<Rigidbody> ().AddRelativeForce (0, 0, Power);
		}
	}
}
