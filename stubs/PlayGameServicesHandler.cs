// Stand-in for Google Play Games services (sign-in, achievements, leaderboard): nothing is sent;
// each call prints what it would send.
using UnityEngine;

public class PlayGameServicesHandler : Service<PlayGameServicesHandler>
{
	public void UnlockAchievement(int achievement)
	{
		Debug.Log("Play Games: achievement " + achievement + " unlocked");
	}

	public void AuthenticateOrLogin(SignInEvent signInEvent)
	{
		Debug.Log("Play Games: sign in");
	}

	public void ShowAcheivements()
	{
		Debug.Log("Play Games: achievements shown");
	}

	public void ShowLeaderBoard()
	{
		Debug.Log("Play Games: leaderboard shown");
	}

	public void PlayGamesButtonClick()
	{
		Debug.Log("Play Games: sign-in button");
	}

	public void PushScoreToLeaderBoard(int score)
	{
		Debug.Log("Play Games: score " + score + " sent to the leaderboard");
	}
}
