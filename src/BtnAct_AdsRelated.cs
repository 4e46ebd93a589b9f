/*
 * Collects the methods wired to menu buttons. Each one forwards to a singleton: AdsManager for
 * ads, share and promos; PlayGameServicesHandler for achievements, leaderboards and sign-in;
 * FacebookHandler and FB for Facebook; Purchaser for in-app purchases. Awake stores this instance
 * in a static field so other code can reach it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnAct_AdsRelated : MonoBehaviour
	

{
	public static BtnAct_AdsRelated myScript;
	// Start is called before the first frame update
	void Awake()
	{
		myScript = this;
	}
	void Start()
	{



	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Call_Authenticate()
	{

	}
	public void Call_Share()
	{
		AdsManager.Instance.ShowShareDialog();
	}
	public void Call_MoreGames()
    {
		AdsManager.Instance.ShowMoreGames();
		print("MG Here");
    }
	public void Call_Like()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio/");
		print("Like Here");
	}
	public void Call_FbShare()
	{
        FacebookHandler.Instance.Share();
        print("Fb Share Here");
	}
	public void Call_Feedback()
	{
		print("Feed Back Here");
	}
	public void Call_AchShow()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}
	public void Call_LbShow()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard();
	}
	public void Call_Promo()
	{
		AdsManager.Instance.ShowPromoPopup();
	}
	public void Puchase_Check(int Count)
    {
      
	}
	//#####################FB#################
	public void Call_FBWithOutId()
	{
		// Requests the public_profile and email permissions. The callback is null, so the login
		// result is not handled here.
		FB.Login("public_profile,email", null);

	}

    //#######################FB#################
    //#####################REWARD VIDEO#################
    public void Call_RewardVideo(int Count)
	{
		// Hides the tween's background overlay before the ad, and only if that tween instance
		// exists.
		if (Tween_LF.myScript != null)
		{
			Tween_LF.myScript.AlphaBG.SetActive(false);
		}
		// Asks for a coin reward whatever Count is passed; the other VideoReward methods request
		// different RewardType values.
		AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
	}
	public void VideoReward_Arrows()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.ResetArrows);
	}
	public void VideoReward_Time()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.ResetTime);
	}
	public void VideoReward_Char()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.ResetChar);
	}
	//#####################REWARD VIDEO#################
    public void Rate()
    {

        // The Play Store listing is built from the running app's own identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);

    }


	public void SignIn()
	{
		PlayGameServicesHandler.Instance.PlayGamesButtonClick();
		Debug.Log("sign");
	}
	
	
	public void WatchVideo()
	{
		AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
		
	}
	public void Buy_Starter()
	{
		// The purchase buttons pass fixed product indices into Purchaser, 0 through 7 in the order
		// of these methods, so the indices must match Purchaser's product order.
		Purchaser.Instance.BuyProductID(0);

		Debug.Log("all levels");
	}

	public void Buy_Booster()
	{
		Purchaser.Instance.BuyProductID(1);

		Debug.Log("all bows");
	}

	public void Buy_Mini()
	{
		Purchaser.Instance.BuyProductID(2);

		Debug.Log("all bows");
	}

	public void Buy_Mega()
	{
		Purchaser.Instance.BuyProductID(3);

		Debug.Log("all levels");
	}

	public void Buy_Pro()
	{
		Purchaser.Instance.BuyProductID(4);

		Debug.Log("all levels");
	}

	public void UnlockAllLevels()
	{
		Purchaser.Instance.BuyProductID(5);

		Debug.Log("all levles");
	}
	public void UnlockAllBows()
	{
		Purchaser.Instance.BuyProductID(6);

		Debug.Log("all bows");
	}
	public void UnlockAllItems()
	{
		Purchaser.Instance.BuyProductID(7);

		Debug.Log("all bows");
	}
}
