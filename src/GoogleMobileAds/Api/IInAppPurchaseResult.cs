namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Delivered to ProcessCompletedInAppPurchase. Call FinishPurchase only after the product
    /// reaches the user.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        // Gets the identifier of the product being purchased.
        string ProductId { get; }

        // Finishes the purchase process by acknowledging the purchase with the
        // underlying provider (Google Play or Apple). This method must be
        // called after the application has delivered the product to the user and
        // is done processing the purchase.
        void FinishPurchase();
    }
}
