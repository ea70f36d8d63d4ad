namespace Facebook.Unity
{
    /// <summary>
    /// The type of actions used for ShareDialog.
    /// </summary>
    public enum OGActionType
    {
        /// <summary>
        /// SEND is the first member, so it is value 0 and the default.
        /// </summary>
        SEND,
        ASKFOR,
        TURN
    }
}
