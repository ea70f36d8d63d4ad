namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Result interface for all platform calls.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Every platform result offers an error string, a dictionary and a raw string.
        /// </summary>
        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }

        string RawResult { get; }

        /// <summary>
        /// Gets a value indicating whether the call was cancelled by the user.
        /// </summary>
        bool Cancelled { get; }
    }
}
