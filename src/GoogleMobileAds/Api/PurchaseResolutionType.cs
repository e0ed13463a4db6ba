namespace GoogleMobileAds.Api
{
    // The resolution for a custom click.
    public enum PurchaseResolutionType
    {
        // A checkout process failed.
        Failure,

        // A checkout process succeeded.
        Success,

        // Checkout was cancelled, such as if a user pressed the back button.
        Cancelled,

        // Invalid product. This could result from an invalid productId.
        InvalidProduct
   }
}
