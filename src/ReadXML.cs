using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// The ads and store settings that AdsManager reads, loaded from Resources/AdsSettings.xml.
/// </summary>
public class ReadXML : MonoBehaviour
{
	public class Product
	{
		public string id;
	}

	// Coins 7500, 20000, 50000, 100000, 150000, all levels, all bows, all items: the order of
	// BtnAct_AdsRelated's Buy buttons and of PurchaseSuccess.
	public List<Product> productIds = new List<Product>();
	public string moreGamesPackage;
	public List<string> admobPlacementsInfo = new List<string>();
	public List<string> otherAdsPlacementsInfo = new List<string>();
	public float adtoAdDelay;
	public string promoSuccessCode;
	public string shareMessage;
	public List<int> shareLevels = new List<int>();
	public int shareBonus;
	public string rateMessage;
	public List<int> rateLevels = new List<int>();
	public int rateBonus;
	public bool isUnityVideoOnTop;
	public float levelCompleteAdDelay;
	public float levelFailAdDelay;
	// Promoted game's package to the coins its install earns.
	public Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
	public string currentPackageMoreGame = string.Empty;
	public Texture2D moreGamesPopupTexture;
	protected string DOWNLOADED_GAMES = MyGamePrefs.DownloadedGames;

	protected IEnumerator LoadXMLData()
	{
		XElement settings = XElement.Parse(Resources.Load<TextAsset>("AdsSettings").text);
		foreach (XElement product in settings.Elements("product"))
		{
			productIds.Add(new Product { id = product.Value });
		}
		moreGamesPackage = (string)settings.Element("moreGamesPackage");
		admobPlacementsInfo.AddRange(((string)settings.Element("admobPlacements")).Split(','));
		otherAdsPlacementsInfo.AddRange(((string)settings.Element("otherAdsPlacements")).Split(','));
		adtoAdDelay = (float)settings.Element("adtoAdDelay");
		promoSuccessCode = (string)settings.Element("promoSuccessCode");
		shareMessage = (string)settings.Element("shareMessage");
		shareLevels.AddRange(((string)settings.Element("shareLevels")).Split(',').Select(int.Parse));
		shareBonus = (int)settings.Element("shareBonus");
		rateMessage = (string)settings.Element("rateMessage");
		rateLevels.AddRange(((string)settings.Element("rateLevels")).Split(',').Select(int.Parse));
		rateBonus = (int)settings.Element("rateBonus");
		isUnityVideoOnTop = (bool)settings.Element("isUnityVideoOnTop");
		levelCompleteAdDelay = (float)settings.Element("levelCompleteAdDelay");
		levelFailAdDelay = (float)settings.Element("levelFailAdDelay");
		foreach (XElement game in settings.Elements("moreGame"))
		{
			moreGamesPopupBundleIdsValues[(string)game.Attribute("package")] = (int)game.Attribute("coins");
		}
		StartCoroutine(SaveMoreGameDetails());
		yield break;
	}

	/// <summary>
	/// Sets the first promoted game that is not installed yet as the current one, with its popup
	/// picture (a blank placeholder: no picture is downloaded here).
	/// </summary>
	protected IEnumerator SaveMoreGameDetails()
	{
		string[] downloaded = PlayerPrefs.GetString(DOWNLOADED_GAMES).Split('#');
		foreach (string package in moreGamesPopupBundleIdsValues.Keys)
		{
			if (!downloaded.Contains(package))
			{
				currentPackageMoreGame = package;
				moreGamesPopupTexture = new Texture2D(512, 512);
				break;
			}
		}
		yield break;
	}
}
