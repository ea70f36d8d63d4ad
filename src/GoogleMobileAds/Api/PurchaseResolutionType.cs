/*
 * Gives the outcome codes passed to ICustomInAppPurchase.RecordResolution, each with a fixed
 * integer value.
 */
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Failure = 0,

        Success = 1,

        Cancelled = 2,

        InvalidProduct = 3
    }
}
