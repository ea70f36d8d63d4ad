namespace Facebook.Unity
{
    /// <summary>
    /// Init callback.
    /// </summary>
    public delegate void InitDelegate();
}
