// Stand-in for the game's native Android plug-in: toasts are printed, a dialog stays open until the
// engine's part answers it, and the installed-package check reads the packages that the engine's
// part lists. Answers reach AdsManager by message, as the plug-in sends them.
using System.Collections.Generic;
using UnityEngine;

public class CaltaVoLibHandler : Service<CaltaVoLibHandler>
{
	public List<string> InstalledPackages = new List<string>();
	string openDialog;
	bool hasTextField;

	public void ShowToast(string message)
	{
		Debug.Log("Toast: " + message);
	}

	public void ShowAlert(string title, string message, string yesButtonName, string noButtonName, bool withTextField)
	{
		Debug.Log("Dialog: " + message + " [" + yesButtonName + "] [" + noButtonName + "]");
		openDialog = message;
		hasTextField = withTextField;
	}

	// The user's answer to the open dialog: "yes" or "no", or the text typed into its field.
	public void Answer(string answer)
	{
		if (openDialog == null)
			return;
		openDialog = null;
		AdsManager.Instance.SendMessage(hasTextField ? "PromoCallback" : "AlertCallback", answer);
	}

	public bool IsGameInstalled(string packageName)
	{
		return InstalledPackages.Contains(packageName);
	}
}
