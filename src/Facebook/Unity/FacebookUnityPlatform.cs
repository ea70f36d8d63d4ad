namespace Facebook.Unity
{
    /// <summary>
    /// Unity platforms.
    /// </summary>
    public enum FacebookUnityPlatform
    {
        /// <summary>
        /// Unknown is the first member, so it is value 0 and the default.
        /// </summary>
        Unknown,
        Android,
        IOS,
        WebGL,
        WebPlayer
    }
}
