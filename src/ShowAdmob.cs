using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using ChartboostSDK;


public class ShowAdmob :  MonoBehaviour 

{

	static public int count =1;
	public static InterstitialAd interstitial;
	public string currentScene;
	public GoogleAnalyticsV3 googleAnalytics;
	public string scenename;


	
	void Start()
	{
		if (count == 1) 
		{
			RequestBanner ();
			RequestInterstitial ();
			count++;
		}
		
		googleAnalytics.LogScreen(scenename);

		//Chartboost
		Chartboost.setAutoCacheAds(true);
		showCharboostInterstitial ();
	}

	void Update()
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			currentScene = "quit";
			showCharboostInterstitial ();
		}
	}

	public void showCharboostInterstitial()
	{
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.setAutoCacheAds(true);
		if (currentScene.Equals ("main")) {
			Chartboost.showInterstitial (CBLocation.MainMenu);
		} else if (currentScene.Equals ("mid")) {
			Chartboost.showInterstitial (CBLocation.GameScreen);
			
		}else if (currentScene.Equals ("last")) {
			Chartboost.showInterstitial (CBLocation.GameOver);
		}else if (currentScene.Equals ("quit")) {
			Chartboost.showInterstitial (CBLocation.Quit);
		}
	}

	void didFailToLoadInterstitial (CBLocation location, CBImpressionError error)
	{

		ShowAdmobInterstitial ();
	}

	void didCloseInterstitial (CBLocation location)
	{
		if (currentScene.Equals ("main")) {
			Chartboost.cacheInterstitial (CBLocation.MainMenu); 
		} else if (currentScene.Equals ("mid")) {
			Chartboost.cacheInterstitial (CBLocation.GameScreen); 
		}else if (currentScene.Equals ("last")) {
			Chartboost.cacheInterstitial (CBLocation.GameOver); 
		}else if (currentScene.Equals ("quit")) {
			Chartboost.cacheInterstitial (CBLocation.Quit); 
		}
	}

	void didCacheInterstitial (CBLocation location)
	{

	}
	
	void didClickInterstitial (CBLocation location)
	{
		if (currentScene.Equals ("main")) {
			Chartboost.cacheInterstitial (CBLocation.MainMenu); 
		} else if (currentScene.Equals ("mid")) {
			Chartboost.cacheInterstitial (CBLocation.GameScreen); 
		}else if (currentScene.Equals ("last")) {
			Chartboost.cacheInterstitial (CBLocation.GameOver); 
		}else if (currentScene.Equals ("quit")) {
			Chartboost.cacheInterstitial (CBLocation.Quit); 
		}
	}

	void OnMouseDown()
	{
		
	}
	
	void OnMouseUp()
	{

	}
	
	
	public void RequestBanner()
	{
		#if UNITY_ANDROID
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		
		BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

	}
	
	public void RequestInterstitial()
	{
		#if UNITY_ANDROID
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened; 
		interstitial.AdClosing += HandleInterstitialClosing; 
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
	}
	
	public static void ShowAdmobInterstitial()
	{
		Debug.Log("in showadmob");
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			#if UNITY_ANDROID
			string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
			#else
			string adUnitId = "unexpected_platform";
			#endif
			
			interstitial = new InterstitialAd(adUnitId);
			AdRequest request = new AdRequest.Builder().Build();
			interstitial.LoadAd(request);
		}
	}


	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: "
		      + args.Message);
	}
	
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}


}
