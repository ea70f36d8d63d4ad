/*
 * Adds mobile-only completion callbacks for app invites, access token refresh and deferred app
 * links. Each callback receives a raw string message.
 */
namespace Facebook.Unity.Mobile
{
    using Facebook.Unity;

    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {
        void OnAppInviteComplete(string message);
        
        void OnRefreshCurrentAccessTokenComplete(string message);

        void OnFetchDeferredAppLinkComplete(string message);
    }
}
