/*
 * Sets up the scene's chosen character and its apples: Start activates the character at
 * MyGamePrefs.CharacterSelected and points Apples at that character's own apple array, which
 * MakeFalseIsKinemetic later releases into physics.
 */
using UnityEngine;

public class LevelApples : MonoBehaviour {
	public static LevelApples myScript;
	public GameObject[] Apples;
	[Header("Father, mother , GrandPa , GrandMa")]
	public GameObject[] Characters;
	public GameObject[] ExtraCharacters1;
	public GameObject[] ExtraCharacters2;
	[Header("Father Char Apples")]
	public GameObject[] Char1Apples;
	[Header("Mom Char Apples")]
	public GameObject[] Char2Apples;
	[Header("Grand Pa Char Apples")]
	public GameObject[] Char3Apples;
	[Header("Grand Ma Char Apples")]
	public GameObject[] Char4Apples;
	// Use this for initialization
	void Awake () {
		myScript = this;
	}
	
	void Start ()
	{
		Characters[MyGamePrefs.CharacterSelected].SetActive(true);
		switch(MyGamePrefs.CharacterSelected)
		{
		case 0:
			Apples = Char1Apples;
			break;
		case 1:
			Apples = Char2Apples;
			break;
		case 2:
			Apples = Char3Apples;
			break;
		case 3:
			Apples = Char4Apples;
			break;
		default:
			Debug.LogError("Not selected proper Character");
			break;
		}
		// ExtraCharacters2 is only looked at when ExtraCharacters1 holds exactly four entries,
		// because the else branch returns from Start.
		if(ExtraCharacters1.Length == 4)
		{
			ExtraCharacters1[MyGamePrefs.CharacterSelected].SetActive(true);
		}else{return;}
		if(ExtraCharacters2.Length == 4)
		{
			ExtraCharacters2[MyGamePrefs.CharacterSelected].SetActive(true);
		}else{return;}
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Unparents each non-null apple before turning off isKinematic, so it falls under physics
	/// instead of following its parent.
	/// </summary>
	public void MakeFalseIsKinemetic()
	{
		for(int i = 0; i < Apples.Length; i++)
		{
			if(Apples[i] != null)
			{
				Apples[i].transform.parent = null;
				Apples[i].GetComponent<Rigidbody>().isKinematic = false;
			}
		}
	}

}
