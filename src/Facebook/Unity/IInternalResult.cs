/*
 * Extends IResult with a string CallbackId that is visible only inside the SDK assembly.
 */
namespace Facebook.Unity
{
    internal interface IInternalResult : IResult
    {
        string CallbackId { get; }
    }
}
