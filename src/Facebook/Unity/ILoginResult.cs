namespace Facebook.Unity
{
    /// <summary>
    /// Login result.
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// Gets an access token.
        /// </summary>
        /// <value>An access token.</value>
        AccessToken AccessToken { get; }
    }
}
