namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// App request result.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the request ID from the URL.
        /// </summary>
        /// <value>The request ID.</value>
        string RequestID { get; }

        /// <summary>
        /// Gets the Facebook user IDs that the request is sent to since the dialog is multiple friend selector.
        /// </summary>
        /// <value>The to.</value>
        IEnumerable<string> To { get; }
    }
}
