namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A purchase given to a custom processor; its outcome is reported through RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// Gets the product identifier.
        string ProductId { get; }

        /// Records resolution.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
