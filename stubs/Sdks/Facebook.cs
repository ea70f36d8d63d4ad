// Stand-in for the Facebook SDK (not the SDK itself): the two types the game's copy of its interfaces
// names.
namespace Facebook.Unity
{
    public class AccessToken { }

    public interface IFacebookCallbackHandler { }
}
