using System;
using System.IO;
using System.Reflection;
using GoogleMobileAds.Api;
using Xunit;

// One class: the tests share the console and the stand-in's one video instance.
public class AdsManagerTests {
	/// <summary>
	/// xUnit creates a new class instance for each test, so each test reads only its own writers;
	/// Console is process-wide, so Start redirects it again on every call.
	/// </summary>
	private StringWriter output = new StringWriter ();
	private StringWriter errors = new StringWriter ();

	// Does what the engine does: creates the AdsManager and sends it Awake.
	private AdsManager Start ()
	{
		// The redirect must come before Awake, or the load messages that RequestReachesTheAd looks
		// for would go to the real console.
		Console.SetOut (output);
		Console.SetError (errors);
		AdsManager adsManager = new AdsManager ();
		typeof (AdsManager).GetMethod ("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (adsManager, null);
		return adsManager;
	}

	[Fact]
	public void InterstitialIsLoadedAtStartAndReplacedWhenShown ()
	{
		AdsManager adsManager = Start ();
		InterstitialAd shown = adsManager.interstitial;
		Assert.True (shown.IsLoaded ());

		adsManager.ShowInterstitial ();
		Assert.Contains ("InterstitialAd unexpected_platform shown", output.ToString ());
		Assert.False (shown.IsLoaded ());
		Assert.NotSame (shown, adsManager.interstitial);
		Assert.True (adsManager.interstitial.IsLoaded ());
	}

	[Fact]
	public void InterstitialClosedRequestsANewOneOnlyWhenUsedUp ()
	{
		AdsManager adsManager = Start ();
		InterstitialAd loaded = adsManager.interstitial;
		// The ad is still loaded here, so a close must keep the same instance; only after Show has
		// used it up does the close replace it.
		adsManager.HandleInterstitialClosed (loaded, EventArgs.Empty);
		Assert.Same (loaded, adsManager.interstitial);

		loaded.Show ();
		adsManager.HandleInterstitialClosed (loaded, EventArgs.Empty);
		Assert.NotSame (loaded, adsManager.interstitial);
		Assert.True (adsManager.interstitial.IsLoaded ());
	}

	[Fact]
	public void RequestReachesTheAd ()
	{
		Start ();
		Assert.Contains ("InterstitialAd unexpected_platform loaded with test devices [SIMULATOR], keywords [game], gender Male, "
			+ "birthday 1985-01-01, child-directed False, extras [color_bg=9B30FF]", output.ToString ());
	}

	[Fact]
	public void BannerIsShownHiddenAndDestroyedAtItsPosition ()
	{
		AdsManager adsManager = Start ();
		adsManager.ShowBanner ();
		Assert.Contains ("Banner is not ready yet.", errors.ToString ());

		adsManager.RequestAdsBanner (false);
		adsManager.ShowBanner ();
		adsManager.closeBanner ();
		adsManager.destroyBanner ();
		// Joining the lines with Environment.NewLine requires show, hide and destroy to be logged
		// as consecutive lines in that order.
		Assert.Contains ("BannerView unexpected_platform at Bottom shown" + Environment.NewLine
			+ "BannerView unexpected_platform at Bottom hidden" + Environment.NewLine
			+ "BannerView unexpected_platform at Bottom destroyed", output.ToString ());

		adsManager.RequestAdsBanner (false);
		// The sender is null, so this only passes if the handler ignores it; the expected text
		// requires it to destroy the banner and then load a new one.
		adsManager.HandleAdClosed (null, EventArgs.Empty);
		Assert.Contains ("Ads HandleAdClosed  Banner event received" + Environment.NewLine
			+ "BannerView unexpected_platform at Bottom destroyed" + Environment.NewLine
			+ "BannerView unexpected_platform at Bottom loaded", output.ToString ());
	}

	[Fact]
	public void RewardVideoIsLoadedAtStartPlayedAndLoadedAgain ()
	{
		AdsManager adsManager = Start ();
		Assert.True (adsManager.rewardBasedVideo.IsLoaded ());

		adsManager.showRewardVideo ();
		string printed = output.ToString ();
		// Cutting the output at the play makes the "loaded" check match a reload after playing,
		// not the load done in Awake.
		string played = printed.Substring (printed.IndexOf ("RewardBasedVideoAd unexpected_platform played"));
		Assert.Contains ("is opened." + Environment.NewLine + "has started playing.", played);
		Assert.Contains ("RewardBasedVideoAd unexpected_platform loaded", played);
		Assert.True (adsManager.rewardBasedVideo.IsLoaded ());

		adsManager.showRewardVideo ();
		string again = output.ToString ().Substring (printed.Length);
		// Both pieces are split on the same text, so the counts match only if each play logs "is
		// opened." equally often; one occurrence gives 2 parts on each side, while handlers added
		// twice to the shared Instance would give more on the second.
		Assert.Equal (played.Split ("is opened.").Length, again.Split ("is opened.").Length);
	}
}
