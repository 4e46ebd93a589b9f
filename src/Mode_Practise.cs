using UnityEngine;

namespace OBJECTS
{
	/// <summary>
	/// Practice mode: the target stands StartDistance ahead of the player and moves DistanceStep
	/// farther after each hit, with a fresh apple from the Apple template on it.
	/// </summary>
	public class Mode_Practise : MonoBehaviour {

		public static Mode_Practise myScript;
		public GameObject Target;
		public GameObject Apple;
		public Vector3 AppleOffset;
		public int StartDistance = 10;
		public int DistanceStep = 5;

		void Awake()
		{
			myScript = this;
		}

		public void StartPracticeMode()
		{
			LevelManager.myScript.TargetDistance = StartDistance;
			PlaceTarget ();
		}

		public void NextDistance()
		{
			LevelManager.myScript.TargetDistance += DistanceStep;
			PlaceTarget ();
		}

		void PlaceTarget()
		{
			Vector3 player = GameManager.myScript.PlayerObj.transform.position;
			Target.transform.position = new Vector3 (Target.transform.position.x, Target.transform.position.y, player.z + LevelManager.myScript.TargetDistance);
			LevelManager.myScript.Text_Distance.text = "Distance : " + LevelManager.myScript.TargetDistance;

			GameObject apple = Instantiate (Apple, Target.transform.position + AppleOffset, Quaternion.identity);
			apple.transform.parent = Target.transform;
			apple.SetActive (true);
		}
	}
}
