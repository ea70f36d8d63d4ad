namespace Facebook.Unity
{
    /// <summary>
    /// Result interface for refreshing for a token.
    /// </summary>
    public interface IAccessTokenRefreshResult : IResult
    {
        /// <summary>
        /// Gets the access token from the result.
        /// </summary>
        AccessToken AccessToken { get; }
    }
}
