// Stand-in for the Google sign-in button plug-in: it prints when the button would show or hide.
using UnityEngine;

public class GPlusButtonHandler : Service<GPlusButtonHandler>
{
	public void Show()
	{
		Debug.Log("Sign-in button shown");
	}

	public void Hide()
	{
		Debug.Log("Sign-in button hidden");
	}
}
