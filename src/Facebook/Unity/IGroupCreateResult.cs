namespace Facebook.Unity
{
    /// <summary>
    /// Result for Group Create Dialog.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the group id if the group was created.
        /// </summary>
        string GroupId { get; }
    }
}
