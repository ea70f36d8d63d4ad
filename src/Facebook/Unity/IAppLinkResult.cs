namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// App link result.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// Gets the URL used to open the content.
        /// </summary>
        /// <value>The URL.</value>
        string Url { get; }

        /// <summary>
        /// Gets the URL to the content on Facebook.
        /// </summary>
        /// <value>The target URL.</value>
        string TargetUrl { get; }

        /// <summary>
        /// Gets parameter from the Ref App Link.
        /// </summary>
        /// <value>
        /// The <code>ref</code> parameter from the Ref App Link if present.
        /// </value>
        string Ref { get; }

        /// <summary>
        /// Gets a map of extra parameters passed in.
        /// </summary>
        /// <value>Extras.</value>
        IDictionary<string, object> Extras { get; }
    }
}
