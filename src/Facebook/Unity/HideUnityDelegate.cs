namespace Facebook.Unity
{
    /// <summary>
    /// A handler for being notified that unity should be paused or unpaused.
    /// </summary>
    /// <param name="isUnityShown">Whether to unpause or pause.</param>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
