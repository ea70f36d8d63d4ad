namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Exposes the product id and a call that finishes the purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// Gets the product identifier.
        string ProductId { get; }

        /// Consumes and finishes the purchase.
        void FinishPurchase();
    }
}
