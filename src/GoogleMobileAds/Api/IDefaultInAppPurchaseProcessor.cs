namespace GoogleMobileAds.Api
{
    /// <summary>
    /// IsValidPurchase decides which SKUs get processed, and AndroidPublicKey checks Google Play
    /// signatures.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        // Called when a purchase has completed and should be processed.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        // Called to verify whether a purchase is allowed to be processed.
        bool IsValidPurchase(string sku);

        // Gets the public key to use to verify Google Play purchase signatures.
        string AndroidPublicKey { get; }
    }
}
