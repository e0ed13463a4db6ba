namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    // Represents an async AdLoader that returns native ads.
    //
    // NativeExpressAds are banner ads that can be formated using an ad size that
    // closely matchs the width of a view it's being presented in. They also
    // have some characteristics that are different from a normal BannerView, since
    // they are ad content rendered at appropriate ad size.
    // Possible use cases:
    // 1) Banner ad do not support greater than 320x50 ad sizes. NativeExpressAdView
    //    can be rendered with ad sizes greater than 320x50.
    // 2) Use rewarded video ad only when NativeExpressAdView is completed
    //    visible to the user on the screen.
    public interface INativeExpressAdClient
    {
        // Raised when an ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Raised when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad is displayed full screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Raised when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Raised when the ad will trigger an application event.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Initialize a NativeExpressAdView.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
            AdPosition position);

        // Initialize a NativeExpressAdView.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
            int x, int y);

        // Loads a native express ad.
        void LoadAd(AdRequest request);

        // Show the NativeExpressAdView on the screen.
        void ShowNativeExpressAdView();

        // Hide the NativeExpressAdView from the screen. It is important to note
        // that hiding the NativeExpressAdView does not stop refreshing. If the
        // ad expires while the view is hidden, the next loaded ad will not be
        // shown.
        void HideNativeExpressAdView();

        // Destroys the NativeExpressAdView and frees the memory.
        void DestroyNativeExpressAdView();
    }
}
