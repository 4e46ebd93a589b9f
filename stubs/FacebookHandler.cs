// Stand-in for the Facebook SDK and its handler: nothing is sent. A share is finished at once and
// reported to AdsManager.ShareCallback; a login prints its scope and reports no login.
using System;
using UnityEngine;

public class FacebookHandler : Service<FacebookHandler>
{
	public void Share()
	{
		Debug.Log("Facebook: shared");
		AdsManager.Instance.ShareCallback();
	}
}

public static class FB
{
	public static void Login(string scope, Action<bool> callback)
	{
		Debug.Log("Facebook: login (" + scope + ")");
		if (callback != null)
			callback(false);
	}
}
