namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    // Represents the interstitial ad.
    public interface IInterstitialClient
    {
        // Raised when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad is displayed full screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the user exits the full screen ad.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad will trigger an application event.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Initializes an ad with the specified ad unit ID.
        void CreateInterstitialAd(string adUnitId);

        // Loads a new interstitial ad with the given AdRequest.
        void LoadAd(AdRequest request);

        // Returns true if the interstitial has loaded.
        bool IsLoaded();

        // Shows the interstitial ad if it's loaded.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
