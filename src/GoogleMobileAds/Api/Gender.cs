namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// Gender specifies the gender of the user for demographic ad serving. Assign
    /// Gender.Unknown to not specify it in the AdRequest.
    public enum Gender
    {
        /// Gender unspecified.
        Unknown,

        /// Male gender.
        Male,

        /// Female gender.
        Female
    };
}
