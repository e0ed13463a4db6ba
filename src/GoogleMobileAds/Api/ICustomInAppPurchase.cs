namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The purchase given to ICustomInAppPurchaseProcessor, which reports its outcome through
    /// RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        // The identifier for the in-app purchase.
        string ProductId { get; }

        // Records the resolution for the in-app purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
