/*
 * Tests for the ads, purchase, reward and social features, driven through the game's own scripts.
 * Each test builds an AdsManager with Ads() or opens the main menu, calls buttons or manager
 * methods, and then checks the log lines, the coin labels and the saved PlayerPrefs. The stubbed
 * networks log what they do, and the NoVideo and Pays flags on their singletons choose between the
 * success and failure paths. Log() is called before the step under test so that the next call
 * returns only what that step logged.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	[Fact]
	public void PagesShowInterstitialsWherePlaced()
	{
		AdsManager ads = Ads();
		Log();
		ads.SetStatus(ReachedPage.Menu);
		ads.SetStatus(ReachedPage.Menu);
		string log = Log();
		// Two Menu visits sign in once but show an interstitial and send an analytics event on
		// each visit.
		Assert.Equal(1, Count(log, "Play Games: sign in"));
		Assert.Equal(2, Count(log, "Admob: interstitial shown"));
		Assert.Equal(2, Count(log, "Analytics: Menu"));

		// Reaching InGame sends only the analytics event with its value. The interstitial request
		// is expected only after adtoAdDelay has run.
		ads.SetStatus(ReachedPage.InGame, 4);
		Assert.Equal("Analytics: InGame 4\n", Log());
		Engine.Run(ads.adtoAdDelay);
		Assert.Contains("Admob: interstitial requested", Log());

		for (int i = 0; i < 3; i++)
			ads.SetStatus(ReachedPage.LevelComplete);
		// Three LevelComplete pages give only two interstitials.
		Assert.Equal(2, Count(Log(), "Admob: interstitial shown"));

		// Once a paid purchase of product 0 has gone through, later pages that would show or
		// request an ad log nothing from Admob.
		Purchaser.Instance.Pays = true;
		Purchaser.Instance.BuyProductID(0);
		ads.SetStatus(ReachedPage.LevelFail);
		ads.SetStatus(ReachedPage.InGame);
		Engine.Run(ads.adtoAdDelay);
		Assert.DoesNotContain("Admob", Log());
	}

	[Fact]
	public void RewardedVideosPayCoinsAndFallBack()
	{
		Open(Scenes.MainMenu);
		BtnAct_AdsRelated buttons = BtnAct_AdsRelated.myScript;
		buttons.WatchVideo();
		// One full video pays 500 coins, and both the menu and the bow screen coin labels show it.
		Assert.Equal("500", MenuManager.myScript.Text_TotalCoins.text);
		Assert.Equal("500", UpgradeManager.myScript.Text_TotalCoins.text);
		Log();
		// The fallback order runs from Unity video to Admob to Vungle. Each network marked NoVideo
		// is skipped, and the next one still pays 500, so the total is 500 + 500 + 500 = 1500.
		UnityVideoHandler.Instance.NoVideo = true;
		buttons.Call_RewardVideo(0);
		Assert.Contains("Admob: rewarded video watched", Log());
		AdmobHandler.Instance.NoVideo = true;
		buttons.Call_RewardVideo(0);
		Assert.Contains("Vungle: rewarded video watched", Log());
		Assert.Equal(1500, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
		VungleAdsHandler.Instance.NoVideo = true;
		// With every network empty, no reward is paid and the label stays at 1500.
		buttons.WatchVideo();
		Assert.Equal("1500", MenuManager.myScript.Text_TotalCoins.text);
	}

	[Fact]
	public void PurchasesCreditOnlyWhenPaid()
	{
		Open(Scenes.MainMenu);
		BtnAct_AdsRelated buttons = BtnAct_AdsRelated.myScript;
		Action[] buy = { buttons.Buy_Starter, buttons.Buy_Booster, buttons.Buy_Mini, buttons.Buy_Mega, buttons.Buy_Pro, buttons.UnlockAllLevels, buttons.UnlockAllBows, buttons.UnlockAllItems };
		Log();
		foreach (Action button in buy)
			button();
		// Pays is still false here, so each of the 8 buttons logs one unpaid line and nothing is
		// credited. Coins stay 0, unlocked levels stay 1 and bows stay "10000".
		Assert.Equal(8, Log().Split('\n').Count(line => line.EndsWith("not bought, unpaid")));
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
		Assert.Equal(1, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
		Assert.Equal("10000", PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows));

		Purchaser.Instance.Pays = true;
		// These are running totals from 0 for the five coin packs. The differences give each
		// pack's credit: 7500, 20000, 50000, 100000 and 150000.
		int[] coins = { 7500, 27500, 77500, 177500, 327500 };
		for (int i = 0; i < 5; i++)
		{
			buy[i]();
			Assert.Equal("" + coins[i], MenuManager.myScript.Text_TotalCoins.text);
		}
		// Unlocking all levels sets the count to 20 and leaves bows alone. The bows button sets
		// every bow flag, giving "11111".
		buy[5]();
		Assert.Equal(20, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
		Assert.Equal("10000", PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows));
		buy[6]();
		Assert.Equal("11111", PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows));
		// Both prefs are reset first, so the all-items button can be seen to set levels and bows
		// together.
		PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, 3);
		PlayerPrefs.SetString(MyGamePrefs.Unlckd_Bows, "10000");
		buy[7]();
		Assert.Equal(20, PlayerPrefs.GetInt(MyGamePrefs.Unlckd_Levels));
		Assert.Equal("11111", PlayerPrefs.GetString(MyGamePrefs.Unlckd_Bows));
		Log();
		// After paid purchases, a Menu page shows no interstitial.
		AdsManager.Instance.SetStatus(ReachedPage.Menu);
		Assert.DoesNotContain("interstitial", Log());
	}

	[Fact]
	public void RateAndShareBonusesComeOnce()
	{
		Open(Scenes.MainMenu);
		AdsManager ads = AdsManager.Instance;
		CaltaVoLibHandler device = CaltaVoLibHandler.Instance;
		Log();
		// In this test a rate dialog appears for 3 and 8 but not for 2. A "no" answer leaves the
		// game unrated, so the dialog can come again.
		ads.ShowRateDialog(2);
		Assert.Equal("", Log());
		ads.ShowRateDialog(3);
		Assert.Contains("Dialog: " + ads.rateMessage, Log());
		device.Answer("no");
		Assert.False(ads.IsRated);
		ads.ShowRateDialog(8);
		device.Answer("yes");
		string log = Log();
		Assert.Contains("OpenURL: market://details?id=" + Application.identifier, log);
		Assert.Contains("Toast: 300 Coins added successfully", log);
		Assert.Equal("300", MenuManager.myScript.Text_TotalCoins.text);
		// Once the game is rated, neither the dialog nor RateGame pays again, and coins stay at
		// 300.
		ads.ShowRateDialog(8);
		ads.RateGame();
		Assert.Equal(300, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
		Assert.DoesNotContain("Dialog", Log());

		// The share dialog appears for 2 but not for 3. Sharing adds 200 on top of the 300 from
		// rating, giving 500.
		ads.ShowShareDialog(3);
		Assert.Equal("", Log());
		ads.ShowShareDialog(2);
		device.Answer("yes");
		Assert.Contains("Facebook: shared", Log());
		Assert.Equal("500", UpgradeManager.myScript.Text_TotalCoins.text);
		// The share button still opens the dialog after a share, but answering yes pays nothing
		// more.
		BtnAct_AdsRelated.myScript.Call_Share();
		Assert.Contains("Dialog: " + ads.shareMessage, Log());
		device.Answer("yes");
		Assert.Equal(500, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
	}

	[Fact]
	public void ShareOnTheLevelCompleteScreenPays()
	{
		UpgradeManager.myScript = null;
		Ads();
		Level(1, 2);
		Play();
		foreach (GameObject apple in LevelApples.myScript.Apples)
			Shoot(apple);
		Engine.Run(5f);
		Assert.Contains("Dialog: " + AdsManager.Instance.shareMessage, Log());
		CaltaVoLibHandler.Instance.Answer("yes");
		Assert.True(AdsManager.Instance.IsShared);
		// 400 coins is the level's pay plus the share bonus.
		Assert.Equal(400, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
	}

	[Fact]
	public void PromoCodesAndPackPrices()
	{
		Open(Scenes.MainMenu);
		AdsManager ads = AdsManager.Instance;
		BtnAct_AdsRelated.myScript.Call_Promo();
		CaltaVoLibHandler.Instance.Answer(ads.promoSuccessCode);
		BtnAct_AdsRelated.myScript.Call_Promo();
		CaltaVoLibHandler.Instance.Answer("WRONG");
		string log = Log();
		// Each promo press opens one code dialog. The correct code's toast must come before the
		// wrong code's toast.
		Assert.Equal(2, Count(log, "Dialog: Enter promo code [Ok] [Cancel]"));
		Assert.True(log.IndexOf("Toast: Promo code applied successfully") < log.IndexOf("Toast: Invalid code entered"));

		// A price saved under a product id replaces "BUY" on that pack's button. Here that is the
		// third button.
		PlayerPrefs.SetString(ads.productIds[2].id, "$4.99");
		Tween_Packs.myScript.Packs_In();
		Assert.Equal(new[] { "BUY", "BUY", "$4.99", "BUY" }, Tween_Packs.myScript.InAppTexts.Take(4).Select(text => text.text));
	}

	[Fact]
	public void MoreGamesOpenTheStoreAndPayForInstalls()
	{
		Open(Scenes.MainMenu);
		AdsManager ads = AdsManager.Instance;
		GameObject button = MoreGamesPopupHandler.Instance.MoreGameButton;
		// With the default package, More Games opens a store search. Once moreGamesPackage is set,
		// it opens that package's store page.
		BtnAct_AdsRelated.myScript.Call_MoreGames();
		ads.moreGamesPackage = "com.example.studio";
		BtnAct_AdsRelated.myScript.Call_MoreGames();
		string log = Log();
		Assert.Contains("OpenURL: market://search?q=Example Studio", log);
		Assert.Contains("OpenURL: market://details?id=com.example.studio", log);
		Assert.True(button.activeSelf);

		MoreGamesPopupHandler.Instance.Btn_MoreGame();
		Assert.Contains("OpenURL: market://details?id=com.example.bowhunter", Log());
		// Pausing and resuming before the game is installed pays nothing. Installing without a
		// fresh click and then resuming also pays nothing, so a reward needs a click followed by a
		// resume.
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
		CaltaVoLibHandler.Instance.InstalledPackages.AddRange(new[] { "com.example.bowhunter", "com.example.targetrush" });
		Engine.Pause(false);
		Assert.Equal(0, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));

		// The first paid install gives 500 and moves currentPackageMoreGame on to the next game.
		// The second gives 300, so the total is 800, clears the package and hides the button.
		MoreGamesPopupHandler.Instance.Btn_MoreGame();
		Engine.Pause(false);
		Assert.Equal("500", MenuManager.myScript.Text_TotalCoins.text);
		Assert.Equal("com.example.targetrush", ads.currentPackageMoreGame);
		MoreGamesPopupHandler.Instance.Btn_MoreGame();
		Engine.Pause(false);
		Engine.Run(0.1f);
		Assert.Equal(800, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
		Assert.Contains("Toast: Thank you for installing, You have earned 300 coins", Log());
		Assert.Equal("", ads.currentPackageMoreGame);
		Assert.False(button.activeSelf);
	}

	[Fact]
	public async Task InstallCountIsSentOnceAndRetriedWhenOffline()
	{
		AdsManager ads = Ads();
		// The constructor's proxy points at a closed port, so the first send fails and logs the
		// failure.
		Assert.Contains("Download count couldn't be increased", Log());
		UnityEngine.Object.Destroy(ads.gameObject);
		Engine.Run(0.1f);

		// Port 0 gives a free local port. The listener acts as an HTTP proxy that accepts one
		// connection, reads the request and answers 200 with an empty body.
		TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
		proxy.Start();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
		Task<string> request = Task.Run(() =>
		{
			using (TcpClient client = proxy.AcceptTcpClient())
			{
				byte[] buffer = new byte[4096];
				string received = Encoding.ASCII.GetString(buffer, 0, client.GetStream().Read(buffer, 0, buffer.Length));
				client.GetStream().Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
				return received;
			}
		});
		ads = Ads();
		// A proxied request line carries the absolute URL, so this checks the exact install-count
		// address.
		Assert.StartsWith("GET http://installs.example/gamedownload/installcount.php?gamesid=" + Application.identifier + " ", await request);
		Assert.Contains("Download count increased Successfully", Log());
		UnityEngine.Object.Destroy(ads.gameObject);
		Engine.Run(0.1f);
		// A third AdsManager, created after a successful send and with the proxy stopped, logs
		// nothing about the count, so it is sent only once.
		Ads();
		proxy.Stop();
		Assert.DoesNotContain("Download count", Log());
	}

	[Fact]
	public void SocialButtonsReachTheirServices()
	{
		Open(Scenes.MainMenu);
		BtnAct_AdsRelated buttons = BtnAct_AdsRelated.myScript;
		Log();
		buttons.Call_Like();
		buttons.Call_FbShare();
		buttons.Call_FBWithOutId();
		buttons.Call_AchShow();
		buttons.Call_LbShow();
		buttons.SignIn();
		buttons.Rate();
		// The filter keeps OpenURL lines and lines of the form "service: event" other than toasts.
		// The expected order is the order of the calls.
		Assert.Equal(new[] { "OpenURL: https://www.facebook.com/examplestudio/", "Facebook: shared", "Facebook: login (public_profile,email)", "Play Games: achievements shown", "Play Games: leaderboard shown", "Play Games: sign-in button", "OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier },
			Log().Split('\n').Where(line => line.StartsWith("OpenURL") || line.Contains(": ") && !line.StartsWith("Toast")).ToArray());
		// Together these buttons leave 200 coins.
		Assert.Equal(200, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
	}
}
