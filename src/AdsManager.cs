/*
 * Keeps one persistent AdsManager object that ties the game to ad networks, in-app purchases,
 * dialogs, share and rate rewards and the more-games offer, with progress stored in PlayerPrefs.
 * Settings such as product ids, placement lists, bonuses and messages are inherited from ReadXML.
 * Screen changes come in through SetStatus, which records the page, shows an interstitial for that
 * placement and preloads the next one. Rewarded videos go through a fallback chain of handlers,
 * and the chosen reward is held in a field until VideoRewardSuccess grants it and clears it.
 * Dialog callbacks depend on alertType, which ShowAlertDialog sets before the dialog opens.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

/// <summary>
/// Lives across scene loads because Awake marks its game object DontDestroyOnLoad; other scripts
/// reach it through Instance.
/// </summary>
public class AdsManager : ReadXML
{
    /// <summary>
    /// Filled lazily by Instance; Awake never assigns it.
    /// </summary>
    private static AdsManager _instance;

    /// <summary>
    /// Last page given to SetStatus; RequestAd reads it, so it must be set before RequestAd runs.
    /// </summary>
    ReachedPage currentPage;

    public static event CoinsAdded CoinsAddedEvent;
    public delegate void CoinsAdded(int total);

    /// <summary>
    /// Reward chosen in ShowRewardedVideo and kept until VideoRewardSuccess grants it and sets it
    /// back to None.
    /// </summary>
    RewardType currentRewardType;

    /// <summary>
    /// Decides what a "yes" in AlertCallback does. Only ShowAlertDialog sets it.
    /// </summary>
    AlertType alertType;
    public static bool myShare;
    /// <summary>
    /// Empty at start, then flips between "admob" and "others" in ShowAds so that placements listed
    /// for both ad groups take turns.
    /// </summary>
    private string alternativeAdsString = string.Empty;

    /// <summary>
    /// RequestAd is only called from SetStatus while this is true; MakeRequestAdAvailable sets it
    /// back to true.
    /// </summary>
    protected internal bool canRequestAd = true;

    public static AdsManager Instance
    {
        // Uses FindObjectOfType on the first read and caches the result, so it returns null until
        // an AdsManager exists in a loaded scene.
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }

            return _instance;
        }
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

        StartCoroutine(LoadXMLData());        
    }

    void Start()
    {
        // The install ping runs on each launch until one request succeeds, because only a
        // successful response sets this key.
        if(!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
        {
            StartCoroutine(IncreaseInstallCount());
        }
        
    }

    /// <summary>
    /// Looks up productId in productIds by position: indices 0 to 4 add 7500, 20000, 50000, 100000
    /// or 150000 coins and refresh any open coin labels, 5 unlocks all levels, 6 unlocks the bows,
    /// and 7 does both. The ids are compared in order, so a productId that matches none of them
    /// reads every entry up to index 7. Coins are written straight to PlayerPrefs, so
    /// CoinsAddedEvent is not raised.
    /// </summary>
    public void PurchaseSuccess(string productId)
    {
        if (productId == productIds[0].id)
        {
            PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins) + 7500);
            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
            if (MenuManager.myScript)
            {
                MenuManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
        }
        else if (productId == productIds[1].id)
        {
            PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins) + 20000);
            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
            if (MenuManager.myScript)
            {
                MenuManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
        }
        else if (productId == productIds[2].id)
        {
            PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins) + 50000);
            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
            if (MenuManager.myScript)
            {
                MenuManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
        }
        else if (productId == productIds[3].id)
        {
            PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins) + 100000);
            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
            if (MenuManager.myScript)
            {
                MenuManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
        }
        else if (productId == productIds[4].id)
        {
            PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins) + 150000);
            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
            if (MenuManager.myScript)
            {
                MenuManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
            }
        }
        else if (productId == productIds[5].id)
        {
            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, Tween_LS1.TOTAL_LEVELS);
        }
        else if (productId == productIds[6].id)
        {
            PlayerPrefs.SetString(MyGamePrefs.Unlckd_Bows, "11111");
        }
        else if (productId == productIds[7].id)
        {
            PlayerPrefs.SetString(MyGamePrefs.Unlckd_Bows, "11111");
            PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, Tween_LS1.TOTAL_LEVELS);
        }

        // Runs after every branch, including an id that matched nothing, so any successful
        // purchase turns off interstitials.
        PurchasedNoAds();

        Debug.Log("purchased successfully : " + productId);
    }

    void PurchasedNoAds()
    {
        PlayerPrefs.SetString("NoAdsRequired", "success");
    }

    /// <summary>
    /// Only the presence of the key counts, not its stored value.
    /// </summary>
    bool isPurchasedNoads()
    {
        if (PlayerPrefs.HasKey("NoAdsRequired"))
            return true;
        return false;
    }

    IEnumerator IncreaseInstallCount()
    {
        // The game's Application.identifier is sent as a query parameter.
        WWW www = new WWW("http://installs.example/gamedownload/installcount.php?gamesid=" + Application.identifier);
        yield return www;

        if (www.error == null)
        {
            Debug.Log("Download count increased Successfully");
            PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
        }
        else
        {
            Debug.Log("Download count couldn't be increased");
        }
    }
    
    public bool isGameInstalled(string packageName)
    {
        return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
    }

    /// <summary>
    /// Adds to the stored total and raises CoinsAddedEvent with the new total. A negative amount
    /// subtracts coins and never shows a toast. For example, 1200 stored plus 300 stores 1500 and
    /// the event receives 1500.
    /// </summary>
    public void AddCoins(int addCoins, bool showToast = false)
    {
        int coinsHave = PlayerPrefs.GetInt(MyGamePrefs.TotalCoins, 0);
        coinsHave = coinsHave + addCoins;
        PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, coinsHave);
        if (showToast && addCoins > 0)
        {
            ShowToast(addCoins + " Coins added successfully");
        }
        if (CoinsAddedEvent != null)
        {
            CoinsAddedEvent(coinsHave);
        }
    }

    /// <summary>
    /// Stores currentAlert first so that AlertCallback can act when the platform dialog answers. A
    /// null or empty second button name is passed on as an empty string.
    /// </summary>
    public void ShowAlertDialog(string msg, string yesButtonName,string noButtonName = null, AlertType currentAlert = AlertType.None)
    {
        alertType = currentAlert;
        if(string.IsNullOrEmpty(noButtonName))
        {
            noButtonName = string.Empty;
        }
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, false);
    }

    /// <summary>
    /// Passes true as the last argument, where ShowAlertDialog passes false, and leaves alertType
    /// unchanged.
    /// </summary>
    public void ShowDialogWithEdittext(string msg, string yesButtonName, string noButtonName)
    {
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, true);
    }

    public void ShowPromoPopup()
    {
        ShowDialogWithEdittext("Enter promo code", "Ok",
            "Cancel");
    }

    /// <summary>
    /// Only a toast is shown in either case. If promoSuccessCode is null or empty, every entered
    /// code counts as invalid.
    /// </summary>
    void PromoCallback(string enteredCode)
    {
        Debug.Log("Promocode entered is :: " + enteredCode);
        if (!string.IsNullOrEmpty(promoSuccessCode) && enteredCode.Equals(promoSuccessCode))
        {
            ShowToast("Promo code applied successfully");
        }
        else
        {
            ShowToast("Invalid code entered");
        }
    }

    /// <summary>
    /// Only the exact string "yes" runs an action, chosen by the alertType stored when the dialog
    /// was opened. AlertType.None and any other value do nothing.
    /// </summary>
    void AlertCallback(string input)
    {
        Debug.Log("Alert dialog call back :: " + input);
        if (input.Equals("yes"))
        {
            switch (alertType)
            {
                case AlertType.Quit:
                    Application.Quit();
                    break;
                case AlertType.Rate:
                    RateGame();
                    break;
                case AlertType.Share:
                    FacebookHandler.Instance.Share();
                    break;
            }
        }
        else if (input.Equals("no"))
        {
            
        }
    }

    public void ShowShareDialog()
    {
        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    /// <summary>
    /// Opens the share dialog only when currentLevel is one of the configured shareLevels.
    /// </summary>
    public void ShowShareDialog(int currentLevel)
    {
        if (shareLevels.Contains(currentLevel))
        {
            ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
        }
    }

    /// <summary>
    /// Pays shareBonus once, with no toast. The "SharedAlready" key blocks every later call.
    /// </summary>
    public void ShareCallback()
    {
        if(!IsShared)
        {
            AddCoins(shareBonus);
            PlayerPrefs.SetString("SharedAlready", "Done");
            if (UpgradeManager.myScript)
            {
                UpgradeManager.myScript.OnBFBConnectSuccess();
            }
        }
        
    }

    public bool IsShared
    {
        get
        {
            return PlayerPrefs.HasKey("SharedAlready");
        }
    }

    public void ShowRateDialog()
    {
        if(!IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    /// <summary>
    /// Needs both conditions: the level must be in rateLevels and the game must not be rated yet.
    /// </summary>
    public void ShowRateDialog(int currentLevel)
    {
        if (rateLevels.Contains(currentLevel) && !IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    /// <summary>
    /// Opens the store page on every call, but the rateBonus coins and the "RatedAlready" key are
    /// only written the first time.
    /// </summary>
    public void RateGame()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);

        if (!IsRated)
        {
            AddCoins(rateBonus, true);
            PlayerPrefs.SetString("RatedAlready", "Done");
        }
        
    }

    public bool IsRated
    {
        get
        {
            return PlayerPrefs.HasKey("RatedAlready");
        }
    }

    public void ShowToast(string msg)
    {
        CaltaVoLibHandler.Instance.ShowToast(msg);
    }

    /// <summary>
    /// Does nothing, and keeps currentPackageMoreGame, if the package is not reported as installed.
    /// Otherwise the package is added to the '#'-separated DOWNLOADED_GAMES list, so "a" followed
    /// by "b" is stored as "a#b". Its coin value from moreGamesPopupBundleIdsValues is then added,
    /// and the offer is cleared before SaveMoreGameDetails starts.
    /// </summary>
    public void HandleMoreGamesDownload()
    {
        bool gameInstalled = isGameInstalled(currentPackageMoreGame);

        if (!gameInstalled)
            return;
        
        if (!PlayerPrefs.HasKey(DOWNLOADED_GAMES))
        {
            PlayerPrefs.SetString(DOWNLOADED_GAMES, currentPackageMoreGame);
        }
        else
        {
            PlayerPrefs.SetString(DOWNLOADED_GAMES, PlayerPrefs.GetString(DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
        }

        // The toast below only appears when this value is positive, but AddCoins runs even for
        // zero.
        AddCoins(moreGamesPopupBundleIdsValues[currentPackageMoreGame]);

        if (moreGamesPopupBundleIdsValues[currentPackageMoreGame] > 0)
        {
            ShowToast("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues[currentPackageMoreGame] + " coins");
        }
        MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(false);

        currentPackageMoreGame = string.Empty;
        moreGamesPopupTexture = null;

        StartCoroutine(SaveMoreGameDetails());
    }

    

    /// <summary>
    /// Keeps the reward type for VideoRewardSuccess. With isUnityVideoOnTop, UnityVideoHandler is
    /// tried first and AdmobHandler is only asked when it returns false; otherwise AdmobHandler is
    /// asked directly. AdmobVideoHandler continues the chain if the AdmobHandler video does not
    /// load.
    /// </summary>
    public void ShowRewardedVideo(RewardType type)
    {
        currentRewardType = type;

        if (isUnityVideoOnTop)
        {
            if (!UnityVideoHandler.Instance.ShowRewardedAd())
            {
                AdmobHandler.Instance.RequestRewardBasedVideo();
            }
        }
        else
        {
            AdmobHandler.Instance.RequestRewardBasedVideo();
        }
    }

    /// <summary>
    /// Called with false when the AdmobHandler video fails to load, and picks the next handler. If
    /// Unity was first in line it has already been tried, so VungleAdsHandler comes next. If
    /// AdmobHandler was first, Unity is tried and VungleAdsHandler is used only when Unity returns
    /// false. The full order is either Unity, AdmobHandler, Vungle or AdmobHandler, Unity, Vungle.
    /// </summary>
    void AdmobVideoHandler(bool loaded)
    {
        if (!loaded)
        {
            if (isUnityVideoOnTop)
            {
                VungleAdsHandler.Instance.ShowRewardAd();
            }
            else
            {
                if(!UnityVideoHandler.Instance.ShowRewardedAd())
                {
                    VungleAdsHandler.Instance.ShowRewardAd();
                }
                
            }
        }
    }

    

    /// <summary>
    /// Grants the reward stored by ShowRewardedVideo. Because the type is reset to None at the end,
    /// a repeated success callback grants nothing. The Coins case adds 500 directly in PlayerPrefs
    /// and refreshes each open coin label itself rather than going through AddCoins.
    /// </summary>
    public void VideoRewardSuccess()
    {
        Debug.Log("VideoRewardSuccess here");
        switch(currentRewardType)
        {
            case RewardType.None:
                {
                    
                }
                break;
            case RewardType.Coins:
                {
                    PlayerPrefs.SetInt(MyGamePrefs.TotalCoins, PlayerPrefs.GetInt(MyGamePrefs.TotalCoins) + 500);
                    if (UpgradeManager.myScript)
                    {
                        UpgradeManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
                    }
                    if (MenuManager.myScript)
                    {
                        MenuManager.myScript.Text_TotalCoins.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
                    }
                    if (Tween_LC.myScript)
                    {
                        Tween_LC.myScript.Text_CoinsTotal.text = "" + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins);
                    }
                }
                break;
            case RewardType.WatchToResume:
                {
                    
                }
                break;
            case RewardType.Unlock:
                {
                    
                    VideoRewarded_UnlockBow();
                }
                break;
            // These cases use Tween_LF.myScript and GameManager.myScript without checking them, so
            // they expect the gameplay scene to be loaded.
            case RewardType.ResetArrows:
                {
                    Tween_LF.myScript.Hide_ArrowVidoe();
                    GameManager.myScript.ResetGame_Arrows();
                }
                break;
            case RewardType.ResetTime:
                {
                    Tween_LF.myScript.Hide_TimeVideo();
                    GameManager.myScript.ResetGame_Time();
                }
                break;
            case RewardType.ResetChar:
                {
                    Tween_LF.myScript.Hide_CharVideo();
                    Debug.Log("CharSelection Obj not found");
                }
                break;
            case RewardType.CharSelect:
                {
                    if (CharSelecCamera.Instance)
                    {
                        CharSelecCamera.Instance.UnlockChar();
                    }
                    else
                    {
                        print("...........CharSelection Obj not found");
                    }
                }
                break;
        }
        currentRewardType = RewardType.None;
    }

    public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0)
    {
        StartCoroutine(SetStatus(page, delay, levelNum));
    }

    /// <summary>
    /// Passing an int levelNum to SetStatus on the next line selects the non-coroutine overload,
    /// because an int-to-int match is better than int-to-float. The call in SetStatusWithDelay
    /// passes a float delay, which only this overload can take.
    /// </summary>
    IEnumerator SetStatus(ReachedPage page, float delay, int levelNum = 0)
    {
        yield return new WaitForSeconds(delay);
        SetStatus(page, levelNum);
    }

    /// <summary>
    /// On the first arrival at the menu it starts a Play Games sign-in and stores a key so that
    /// this happens only once. Setting currentPage before RequestAd matters because RequestAd only
    /// preloads an interstitial on the InGame page. A levelNum of 0 or below sends the analytics
    /// event without a level.
    /// </summary>
    public void SetStatus(ReachedPage page, int levelNum = 0)
    {
        if (page == ReachedPage.Menu && !PlayerPrefs.HasKey("GameOpenedForFirstTime"))
        {
            PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
            PlayerPrefs.SetString("GameOpenedForFirstTime", "PlayedAlready");
        }
        currentPage = page;
        ShowAds((int)page);
        if (canRequestAd)
        {
            RequestAd();
        }

        if (levelNum > 0)
        {
            FirebaseAnalyticsHandler.TrackEvent(levelNum, page.ToString());
        }
        else
        {
            FirebaseAnalyticsHandler.TrackEvent(page.ToString());
        }
    }

    /// <summary>
    /// A value containing "com." is treated as a package id and opens its store page; any other
    /// value is used as a store search query.
    /// </summary>
    public void ShowMoreGames()
    {
        if (moreGamesPackage.Contains("com."))
        {
            Application.OpenURL("market://details?id=" + moreGamesPackage);
        }
        else
        {
            Application.OpenURL("market://search?q=" + moreGamesPackage);
        }
    }

    /// <summary>
    /// The page number is converted to a string and checked against both placement lists. When both
    /// lists contain it, an interstitial is shown only while the alternation flag is empty or
    /// "admob", and the flag then switches. So a placement listed in both groups shows the
    /// AdmobHandler interstitial on every other visit.
    /// </summary>
    void ShowAds(int num)
    {
        if (isPurchasedNoads())
        {
            return;
        }
        if (admobPlacementsInfo.Contains(num.ToString()) && otherAdsPlacementsInfo.Contains(num.ToString()))
        {
            if (alternativeAdsString == string.Empty || alternativeAdsString == "admob")
            {
                AdmobHandler.Instance.ShowIntersitial();
                alternativeAdsString = "others";
            }
            else
            {
                alternativeAdsString = "admob";
            }
        }
        else if (admobPlacementsInfo.Contains(num.ToString()))
        {
            AdmobHandler.Instance.ShowIntersitial();
        }
        else if (otherAdsPlacementsInfo.Contains(num.ToString()))
        {
            
        }
    }

    /// <summary>
    /// Must be started with StartCoroutine. After adtoAdDelay seconds it allows requests again and
    /// preloads one right away.
    /// </summary>
    public IEnumerator MakeRequestAdAvailable()
    {
        yield return new WaitForSeconds(adtoAdDelay);
        canRequestAd = true;
        RequestAd();
    }

    /// <summary>
    /// Preloads an AdmobHandler interstitial only on the InGame page and only while the alternation
    /// flag is empty or "admob". It skips the request entirely once no-ads has been bought.
    /// </summary>
    void RequestAd()
    {
        if (isPurchasedNoads())
        {
            return;
        }
        if (currentPage == ReachedPage.InGame )
        {
            if (string.IsNullOrEmpty(alternativeAdsString) || alternativeAdsString == "admob")
            {
                AdmobHandler.Instance.RequestInterstitial();
            }
            else
            {
                
            }
        }
    }

    /// <summary>
    /// On resume, an install started from the more-games popup is checked and rewarded. The flag is
    /// cleared on every resume, so each trip out of the app is checked only once.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (!isPaused)
        {
            if (MoreGamesPopupHandler.isInstallingMoreGames && MoreGamesPopupHandler.Instance != null)
            {
                HandleMoreGamesDownload();
            }
            MoreGamesPopupHandler.isInstallingMoreGames = false;
        }
    }

    /// <summary>
    /// Forwards to UpgradeManager only when that screen's script is present; otherwise only the log
    /// line runs.
    /// </summary>
    public void VideoRewarded_UnlockBow()
    {
        print("VideoRewarded ForceFully..Done");

        if (UpgradeManager.myScript != null)
        {
            UpgradeManager.myScript.watchSuccess();
        }
    }
}
