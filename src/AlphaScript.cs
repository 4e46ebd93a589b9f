using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the backdrop's Image to AlphaValue over FadeTime; with IsNeedImageFalse the backdrop is
/// switched off once it is clear.
/// </summary>
public class AlphaScript : MonoBehaviour {

	public float AlphaValue;
	public bool IsNeedImageFalse;
	public float FadeTime = 0.5f;
	bool Is_Fading;

	public void AlphFade()
	{
		Is_Fading = true;
	}

	void Update()
	{
		if (!Is_Fading) {
			return;
		}
		Image image = GetComponent<Image> ();
		Color color = image.color;
		color.a = Mathf.MoveTowards (color.a, AlphaValue, Time.deltaTime / FadeTime);
		image.color = color;
		if (color.a == AlphaValue) {
			Is_Fading = false;
			if (IsNeedImageFalse) {
				gameObject.SetActive (false);
			}
		}
	}
}
