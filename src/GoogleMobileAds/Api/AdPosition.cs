namespace GoogleMobileAds.Api
{
    // Represents the possible positions of a banner ad.
    public enum AdPosition
    {
        /// <summary>
        /// Top is the first member, so it is value 0 and the default position.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
