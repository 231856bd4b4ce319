// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad service, only a plain record of what
// the scripts ask. Initialize makes an ad ready; Show hands back the result the host or a test chose.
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
        /// <summary>Set by Initialize; the host or a test may put it back to false.</summary>
        public static bool initialized;
        public static ShowResult result = ShowResult.Finished;
        public static int shows;

        public static void Initialize(string gameId) => initialized = true;
        public static bool IsReady() => initialized;
        public static void Show() => Show(null, null);

        public static void Show(string placementId, ShowOptions showOptions)
        {
            shows++;
            showOptions?.resultCallback?.Invoke(result);
        }
    }
}
