// Stand-in for the Google Mobile Ads SDK, an ad service that is not rebuilt here:
// only what AdsManager calls. It serves every request at once and writes what it does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public enum Gender {
		Male
	}

	public enum AdSize {
		Banner
	}

	public enum AdPosition {
		Top,
		Bottom
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message;
	}

	public class Reward : EventArgs {
	}

	public class AdRequest {
		public List<string> TestDevices = new List<string> ();
		public List<string> Keywords = new List<string> ();
		public Gender? Gender;
		public DateTime? Birthday;
		public bool? TagForChildDirectedTreatment;
		public Dictionary<string, string> Extras = new Dictionary<string, string> ();

		public override string ToString ()
		{
			return "test devices [" + string.Join (", ", TestDevices) + "], keywords [" + string.Join (", ", Keywords)
				+ "], gender " + Gender + ", birthday " + Birthday?.ToString ("yyyy-MM-dd")
				+ ", child-directed " + TagForChildDirectedTreatment
				+ ", extras [" + string.Join (", ", Extras.Select (extra => extra.Key + "=" + extra.Value)) + "]";
		}

		public class Builder {
			private AdRequest request = new AdRequest ();

			public Builder AddTestDevice (string deviceId)
			{
				request.TestDevices.Add (deviceId);
				return this;
			}

			public Builder AddKeyword (string keyword)
			{
				request.Keywords.Add (keyword);
				return this;
			}

			public Builder SetGender (Gender gender)
			{
				request.Gender = gender;
				return this;
			}

			public Builder SetBirthday (DateTime birthday)
			{
				request.Birthday = birthday;
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool tag)
			{
				request.TagForChildDirectedTreatment = tag;
				return this;
			}

			public Builder AddExtra (string key, string value)
			{
				request.Extras[key] = value;
				return this;
			}

			public AdRequest Build ()
			{
				return request;
			}
		}
	}

	// What the three kinds of ad share. With no network to fail and no screen to click,
	// OnAdFailedToLoad and OnAdLeavingApplication are never raised.
	#pragma warning disable 67
	public abstract class Ad {
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;
		protected string adUnitId;
		private bool loaded;

		public bool IsLoaded ()
		{
			return loaded;
		}

		public override string ToString ()
		{
			return GetType ().Name + " " + adUnitId;
		}

		/// <summary>
		/// Sets loaded and raises OnAdLoaded before returning, so handlers run inside LoadAd; the
		/// SDK fetches the ad over the network and raises the event later.
		/// </summary>
		protected void Load (AdRequest request)
		{
			loaded = true;
			Debug.Log (this + " loaded with " + request);
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		protected bool UseUp (string what)
		{
			if (!loaded) {
				return false;
			}
			loaded = false;
			Debug.Log (this + " " + what);
			return true;
		}

		protected void Close ()
		{
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}
	#pragma warning restore 67

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			Load (request);
		}

		public void Show ()
		{
			UseUp ("shown");
		}
	}

	public class BannerView : Ad {
		private AdPosition position;

		/// <summary>
		/// adSize is ignored in this stub, while the SDK sizes the banner by it.
		/// </summary>
		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public override string ToString ()
		{
			return base.ToString () + " at " + position;
		}

		public void LoadAd (AdRequest request)
		{
			Load (request);
		}

		public void Show ()
		{
			Debug.Log (this + " shown");
		}

		public void Hide ()
		{
			Debug.Log (this + " hidden");
		}

		public void Destroy ()
		{
			Debug.Log (this + " destroyed");
		}
	}

	public class RewardBasedVideoAd : Ad {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId)
		{
			this.adUnitId = adUnitId;
			Load (request);
		}

		// Plays the video to its end.
		public void Show ()
		{
			// All four events fire inside this one call, in this order; in the SDK they follow the
			// video as it plays, after Show has returned.
			if (UseUp ("played")) {
				OnAdOpening?.Invoke (this, EventArgs.Empty);
				OnAdStarted?.Invoke (this, EventArgs.Empty);
				OnAdRewarded?.Invoke (this, new Reward ());
				Close ();
			}
		}
	}
}
