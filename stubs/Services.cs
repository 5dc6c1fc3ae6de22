// Stand-ins for Unity's scene manager, Unity Ads and Unity Analytics: the members the game's
// scripts call. A scene load takes effect at the end of the frame; an ad is always ready, is
// written to the log and reports Finished on a later frame; an analytics event is written to the log.
using System;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.loadScene(sceneName); }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) { return true; }

        public static void Show(string placementId) { Show(placementId, null); }

        public static void Show(string placementId, ShowOptions options)
        {
            Engine.write("ad: " + placementId);
            if (options != null && options.resultCallback != null)
            {
                Engine.later(() => options.resultCallback(ShowResult.Finished));
            }
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName) { Engine.write("analytics: " + customEventName); }
    }
}
