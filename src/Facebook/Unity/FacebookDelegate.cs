namespace Facebook.Unity
{
    /// <summary>
    /// A result handler.
    /// </summary>
    /// <param name="result">
    /// A result.
    /// </param>
    /// <typeparam name="T">
    /// A type that extends <see cref="IResult"/>
    /// </typeparam>
    public delegate void FacebookDelegate<T>(T result)
        where T : IResult;
}
