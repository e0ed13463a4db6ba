namespace GoogleMobileAds.Common
{
    using System;

    using GoogleMobileAds.Api;

    // Represents the AdLoader that returns native ad information.
    public interface IAdLoaderClient
    {
        // Raised when an ad fails to load into the AdLoader.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when a custom native template ad is received
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Starts requesting an ad for the loader.
        void LoadAd(AdRequest request);
    }
}
