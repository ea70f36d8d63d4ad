namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Validity is decided per SKU string; the Android key is exposed as a property.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// Processes a completed purchase.
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);


        /// Returns whether or not a purchase is valid by SKU
        bool IsValidPurchase(string sku);

        /// Returns the Public Key for Android Validation
        string AndroidPublicKey { get; }
    }
}
