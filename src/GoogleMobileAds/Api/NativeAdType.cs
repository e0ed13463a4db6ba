namespace GoogleMobileAds.Api
{
    // Specified the types of native ad clients consumers can request.
    public enum NativeAdType
    {
        // A client for the custom native template ad format.
        CustomTemplate
    }
}
