using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsManager : MonoBehaviour {
	public static AdsManager adsManager;
	public InterstitialAd interstitial;
	public RewardBasedVideoAd rewardBasedVideo;
	private BannerView adsBanner;
	private bool adsBannerTop;
	private void Awake ()
	{
		adsManager = this;
		RequestInterstitial ();
		RequestRewardBasedVideo ();
	}
	#region RequestInterstitial
	public void RequestInterstitial ()
	{
		#if UNITY_ANDROID
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "unexpected_platform";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		interstitial = new InterstitialAd (adUnitId);
		// Called when an ad request has successfully loaded.
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when the ad is closed.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
		interstitial.LoadAd (createAdRequest());
	}

	private AdRequest createAdRequest ()
	{
		return new AdRequest.Builder ()
			.AddTestDevice ("SIMULATOR") // Simulator.
			.AddKeyword ("game")
			.SetGender (Gender.Male)
			.SetBirthday (new DateTime (1985, 1, 1))
			.TagForChildDirectedTreatment (false) //This game is not designed for kids
			.AddExtra ("color_bg", "9B30FF") //Purple background for ads
			.Build ();
	}
	#endregion

	#region ShowInterstitial
	public void ShowInterstitial ()
	{
		if (interstitial != null && interstitial.IsLoaded ()) {
			Debug.Log ("Show interstitial");
			interstitial.Show ();
			RequestInterstitial ();
		} else {
			RequestInterstitial ();
			Debug.LogError ("Interstitial is not ready yet.");
		}
	}

	// Called when an ad request has successfully loaded.
	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		Debug.LogError ("Ads HandleInterstitialLoaded Full-Ads event received.");
	}
	// Called when an ad request failed to load.
	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("Ads HandleInterstitialFailedToLoad Full-Ads event received with message: " + args.Message);
	}
	// Called when an ad is shown.
	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		print ("Ads HandleInterstitialOpened Full-Ads event received");
	}
	// Called when the ad is closing.
	private void HandleInterstitialClosing (object sender, EventArgs args)
	{
		print ("Ads HandleInterstitialClosing Full-Ads event received");
	}
	// Called when the ad is closed.
	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		print ("Ads HandleInterstitialClosed Full-Ads event received");
		if (interstitial != null && !interstitial.IsLoaded ()) {
			RequestInterstitial ();
		}
	
	}
	// Called when the ad click caused the user to leave the application.
	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		print ("Ads HandleInterstitialLeftApplication Full-Ads event received");
	}
	#endregion 
	#region Banner
	public void RequestAdsBanner (bool top)
	{
		#if UNITY_ANDROID
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		#elif UNITY_IPHONE
		string adUnitId = "unexpected_platform";
		#else
		string adUnitId = "unexpected_platform";
		#endif

		destroyBanner ();
		adsBannerTop = top;
		if (top) {
			adsBanner = new BannerView (adUnitId, AdSize.Banner, AdPosition.Top);
		} else {
			adsBanner = new BannerView (adUnitId, AdSize.Banner, AdPosition.Bottom);
		}

 
		adsBanner.OnAdLoaded += HandleAdLoaded;
		adsBanner.OnAdLeavingApplication += HandleAdLeftApplication;
		adsBanner.OnAdClosed += HandleAdClosed;
		adsBanner.OnAdFailedToLoad += HandleAdFailedToLoad;

		adsBanner.LoadAd (createAdRequest ());
	}

	public void ShowBanner ()
	{

		if (adsBanner != null) {
			adsBanner.Show ();
		} else {
			Debug.LogError ("Banner is not ready yet.");
		}
	}

	public void closeBanner ()
	{
		if (adsBanner != null) {
			adsBanner.Hide ();
		}
	}

	public void destroyBanner ()
	{
		if (adsBanner != null) {
			adsBanner.Destroy ();
			adsBanner = null;
		}
	}

	// Called when an ad request has successfully loaded.
	public void HandleAdLoaded (object sender, EventArgs args)
	{
		print ("Ads HandleAdLoaded Banner event received.");
	}
	// Called when an ad request failed to load.
	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("Ads HandleFailedToReceiveAd Banner event received with message: " + args.Message);
	}
	// Called when an ad is shown.
	public void HandleAdOpened (object sender, EventArgs args)
	{
		print ("Ads HandleAdOpened  Banner event received");
	}
	// Called when the ad is closing.
	private void HandleAdClosing (object sender, EventArgs args)
	{
		print ("Ads HandleAdClosing  Banner event received");
	}
	// Called when the ad is closed.
	public void HandleAdClosed (object sender, EventArgs args)
	{
		print ("Ads HandleAdClosed  Banner event received");
		RequestAdsBanner (adsBannerTop);
	}
	// Called when the ad click caused the user to leave the application.
	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		print ("Ads HandleAdLeftApplication  Banner event received");
	}
	#endregion

	#region RewardBasedVideo
	private void RequestRewardBasedVideo ()
	{

		// These ad units are configured to always serve test ads.
		#if UNITY_ANDROID
		string  adUnitId = "ca-app-pub-3940256099942544/5224354917";
		#elif UNITY_IPHONE
		string  adUnitId = "ca-app-pub-3940256099942544/1712485313";
		#else
		string  adUnitId = "unexpected_platform";
		#endif
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder ().Build ();

		// Called when an ad request failed to load.
		this.rewardBasedVideo.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
		this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
		// Called when an ad is shown.
		this.rewardBasedVideo.OnAdOpening -= this.HandleRewardBasedVideoOpened;
		this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
		// Called when the ad starts to play.
		this.rewardBasedVideo.OnAdStarted -= this.HandleRewardBasedVideoStarted;
		this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
		// Called when the user should be rewarded for watching a video.
		this.rewardBasedVideo.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
		this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
		// Called when the ad is closed.
		this.rewardBasedVideo.OnAdClosed -= this.HandleRewardBasedVideoClosed;
		this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
		// Called when the ad click caused the user to leave the application.
		this.rewardBasedVideo.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
		this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;	
		// Load the rewarded video ad with the request.
		this.rewardBasedVideo.LoadAd (request, adUnitId);
		this.rewardBasedVideo.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
		this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
	}

	public void showRewardVideo ()
	{
		if (this.rewardBasedVideo != null && this.rewardBasedVideo.IsLoaded ()) {
			this.rewardBasedVideo.Show ();
		}
	}

	public void HandleRewardBasedVideoLoaded (object sender, EventArgs args)
	{
		print ("has been received.");
	}

	public void HandleRewardBasedVideoFailedToLoad (object sender, EventArgs args)
	{
		print ("has failed to load.");
	}

	public void HandleRewardBasedVideoOpened (object sender, EventArgs args)
	{
		print ("is opened.");
	}

	public void HandleRewardBasedVideoStarted (object sender, EventArgs args)
	{
		print ("has started playing.");
	}

	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{
		RequestRewardBasedVideo ();
	}

	public void HandleRewardBasedVideoClosed (object sender, EventArgs args)
	{

	}



	public void HandleRewardBasedVideoLeftApplication (object sender, EventArgs args)
	{
		print ("is leaving the application.");
	}
	#endregion
}
