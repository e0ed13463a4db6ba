// Stand-in for Google's mobile ad plug-in: no ad is fetched or shown. Loading marks an ad loaded,
// showing uses it up, and each event comes on a later frame, as the real plug-in delivers them.
// Every call is printed to the log.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public sealed class AdSize
    {
        public static readonly AdSize Banner = new AdSize("Banner");
        public static readonly AdSize MediumRectangle = new AdSize("MediumRectangle");
        public static readonly AdSize IABBanner = new AdSize("IABBanner");
        public static readonly AdSize Leaderboard = new AdSize("Leaderboard");
        public static readonly AdSize SmartBanner = new AdSize("SmartBanner");

        readonly string name;

        AdSize(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public sealed class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        AdRequest()
        {
        }

        public sealed class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                // The device id is dropped here, while the real builder adds it to the request's
                // test devices.
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            Debug.Log("[ads] banner " + adUnitId + " created " + adSize + " at " + position);
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("[ads] banner " + adUnitId + " load");
            // Loading always succeeds a frame later here, for the banner and both full-screen ads,
            // so OnAdFailedToLoad is never raised. The real plug-in raises it when no ad can be
            // served.
            Host.Post(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        public void Show()
        {
            Debug.Log("[ads] banner " + adUnitId + " shown");
        }

        public void Destroy()
        {
            Debug.Log("[ads] banner " + adUnitId + " destroyed");
        }
    }

    /// <summary>The loaded state of a full-screen ad: loading marks it loaded, showing uses it up.</summary>
    sealed class FullScreenState
    {
        bool loaded;

        internal bool IsLoaded
        {
            get { return loaded; }
        }

        internal void Load(string ad, Action raiseLoaded)
        {
            loaded = true;
            Debug.Log("[ads] " + ad + " load");
            Host.Post(raiseLoaded);
        }

        /// <summary>Uses up a loaded ad and says so; false when none is loaded.</summary>
        internal bool Use(string ad)
        {
            if (!loaded)
                return false;
            loaded = false;
            Debug.Log("[ads] " + ad + " shown");
            return true;
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        readonly FullScreenState state = new FullScreenState();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            state.Load("interstitial " + adUnitId, () => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        public bool IsLoaded()
        {
            return state.IsLoaded;
        }

        public void Show()
        {
            if (!state.Use("interstitial " + adUnitId))
                return;
            Host.Post(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                Host.Post(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
            });
        }
    }

    public class RewardBasedVideoAd
    {
        internal static RewardBasedVideoAd instance;
        readonly FullScreenState state = new FullScreenState();

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public static RewardBasedVideoAd Instance
        {
            get { return instance ?? (instance = new RewardBasedVideoAd()); }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            state.Load("rewarded video " + adUnitId, () => OnAdLoaded?.Invoke(this, EventArgs.Empty));
        }

        public bool IsLoaded()
        {
            return state.IsLoaded;
        }

        public void Show()
        {
            if (!state.Use("rewarded video"))
                return;
            Host.Post(() =>
            {
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                Host.Post(() =>
                {
                    // The reward is always one coin here; the real plug-in takes the type and
                    // amount from the ad unit's settings.
                    OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
                    OnAdClosed?.Invoke(this, EventArgs.Empty);
                });
            });
        }
    }
}
