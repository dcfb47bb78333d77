using UnityEngine;
using UnityEngine.Advertisements;

using GoogleMobileAds;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour {
	public static bool FirstTimeFlag = false;
	public static BannerView banner;
	public static InterstitialAd interstitial;

	private static string AMInterstitialLoc = null,
        AndroidUnityIDLoc = null, IOSUnityIDLoc = null, AppleUrlLoc = null,
        BannerPosLoc = null, GooglePackageLoc = null, AccountNameLoc = null,
        GameGenreLoc = null;
	private static string AMBannerLoc = null;
	private static bool BannerTestLoc;

	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string GooglePackage = string.Empty;
	[Header("Apple Ad Id's")]
	[Space(8)]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;
	[Space(20)]
	public AMPosition BannerPosition;
	[Space(20)]
	public AccountName GameAccount;
	[Space(20)]
	public GameType GameGenre;



	public string deviceTestID = "YOUR_TEST_DEVICE_ID";




	public bool IOSBannerTest = false;

	// Use this for initialization
	void Start()
	{

		if (FirstTimeFlag == false) //Start() only triggers once
		{
			FirstTimeFlag = true;
			//Convert all enums to string and save to static variables
			BannerPosLoc = BannerPosition.ToString();
			AccountNameLoc = GameAccount.ToString();
			GameGenreLoc = GameGenre.ToString();
			//Transfer Adid to static variables 

			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;
			#if UNITY_IOS
			AMBannerLoc = APBannerID;
			AMInterstitialLoc = APInterstitialID;
			IOSUnityIDLoc = APUnityID;
			#endif

			InitializeAdmobBanner ();
			InitializeAdmobInterstitial ();
			InitializeUnityAds ();
			InitializeChartboost ();
		}

	}

	public static void initializeAllAds(){
		Analytics.init ();
		InitializeAdmobBanner ();
		InitializeAdmobInterstitial ();
		InitializeUnityAds ();
		InitializeChartboost ();
	}

	public static void initializeAllAdsWithoutConsent(){
		InitializeAdmobBanner2 ();
		InitializeAdmobInterstitial2 ();
		InitializeUnityAds2 ();
		InitializeChartboost2 ();
	}

	public static void InitializeAdmobBanner()
	{
		if (banner != null)
			banner.Destroy();
		if (BannerPosLoc.Equals("Top"))
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		else
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);

		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		banner.LoadAd (createAdRequest ());
		banner.Show ();
	}

	public static void InitializeAdmobBanner2()
	{
		if (banner != null)
			banner.Destroy();
		if (BannerPosLoc.Equals("Top"))
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		else
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);

		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		banner.LoadAd (createAdRequest2 ());
		banner.Show ();
	}



	public static void InitializeAdmobInterstitial()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}


		interstitial = new InterstitialAd(AMInterstitialLoc);
        AdRequest request = createAdRequest();
		interstitial.LoadAd(request);
	}

	public static void InitializeAdmobInterstitial2()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}


		interstitial = new InterstitialAd(AMInterstitialLoc);
		AdRequest request = createAdRequest2();
		interstitial.LoadAd(request);
	}

	public static void ShowAdmobInterstitial()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		interstitial.Show();
	}

	public static AdRequest createAdRequest()
	{
		AdRequest request = new AdRequest.Builder()
			.Build();
		return request;
	}

	public static AdRequest createAdRequest2()
	{
		AdRequest request = new AdRequest.Builder()   
			.AddExtra("npa", "1")
			.Build();
		return request;
	}

	public static void VisibleAdmob()
	{
		banner.Show();
	}

	public static void HideAdmob()
	{
		banner.Hide();
	}


	/// Unity Ads Operations

	public static void InitializeUnityAds()
	{
		string placementAds = null;

		#if UNITY_ANDROID
		{


			placementAds = AndroidUnityIDLoc;
		}
		#elif UNITY_IOS
		placementAds = IOSUnityIDLoc;
		#endif

		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		if (Advertisement.isSupported) {
			Advertisement.Initialize(placementAds);
		}
	}
		public static void InitializeUnityAds2()
	{
		string placementAds = null;

		#if UNITY_ANDROID
		{


			placementAds = AndroidUnityIDLoc;
		}
		#elif UNITY_IOS
		placementAds = IOSUnityIDLoc;
		#endif

		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		if (Advertisement.isSupported) {
			MetaData metaData = new MetaData("gdpr");
			metaData.Set("consent", "false");
			Advertisement.SetMetaData(metaData);
			Advertisement.Initialize(placementAds);
		}
	}

	public static void ShowUnityAd()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		if(Advertisement.IsReady())
		{
			Advertisement.Show();
		}
		else
			ShowAdmobInterstitial ();
	}



	/// Chartboost Operations

	public static void InitializeChartboost()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		Chartboost.cacheInterstitial (CBLocation.Default);

	}

	

	public static void InitializeChartboost2()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		Chartboost.restrictDataCollection(true);
		Chartboost.cacheInterstitial (CBLocation.Default);

	}

	public static void ShowChartboost()
	{
		if (PlayerPrefs.GetInt (GameConstants.removeAds, 0) == 1) {
			return;
		}

		Chartboost.showInterstitial (CBLocation.Default);
	}
}
