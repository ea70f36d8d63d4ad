namespace Facebook.Unity
{
    /// <summary>
    /// Result for Share Dialog.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Gets the post id if the share was successful.
        /// </summary>
        string PostId { get; }
    }
}
