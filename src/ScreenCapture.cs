using UnityEngine;

/// <summary>
/// Keeps a picture of the screen for sharing. There is no renderer to read here, so the picture is
/// a blank placeholder of the screen's size.
/// </summary>
public class ScreenCapture : MonoBehaviour {

	public static ScreenCapture myScript;
	public Texture2D ShareShot;

	void Awake()
	{
		myScript = this;
	}

	public void TakeScreenShotNow()
	{
		ShareShot = new Texture2D (Screen.width, Screen.height);
	}
}
