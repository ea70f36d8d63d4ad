namespace Facebook.Unity
{
    /// <summary>
    /// Enum for share dialog mode.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// AUTOMATIC is pinned to 0 and is the default; NATIVE, WEB and FEED follow as 1 to 3.
        /// </summary>
        AUTOMATIC = 0,
        NATIVE,
        WEB,
        FEED
    }
}
