namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Receives each purchase; the outcome goes back through ICustomInAppPurchase.RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        // Processes an in-app purchase.
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
