// Stand-in for the Unity Ads service (not the service itself): an ad is "shown" when asked, recorded
// in Engine.Calls, and its callback reports it watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get { return true; } }

        public static bool IsReady(string placementId = null) { return true; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Calls.Add("Advertisement.Show " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
