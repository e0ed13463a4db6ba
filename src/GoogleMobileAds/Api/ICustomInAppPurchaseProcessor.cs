namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Receives each purchase when it starts, and its outcome is recorded on the purchase itself.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        // Called when a purchase has been initiated.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
