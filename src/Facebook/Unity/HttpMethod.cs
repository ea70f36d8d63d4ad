namespace Facebook.Unity
{
    /// <summary>
    /// HTTP Method to use with Graph API call.
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// Represents a GET API call.
        /// </summary>
        GET,

        /// <summary>
        /// Represents a POST API call.
        /// </summary>
        POST,

        /// <summary>
        /// Represents a DELETE API call.
        /// </summary>
        DELETE
    }
}
