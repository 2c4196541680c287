// Stand-in for Unity's ad service (UnityEngine.Advertisements): it plays no video. It is ready, and an ad shown
// ends at once with result (Finished unless the host sets another).
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions {
    public Action<ShowResult> resultCallback;
}

public static class Advertisement {
    public static ShowResult result = ShowResult.Finished;
    public static string shown;

    public static bool isInitialized => true;
    public static bool isSupported => true;

    public static bool IsReady (string placementId = null) => true;
    public static void Show (ShowOptions options) => Show(null, options);
    public static void Show (string placementId, ShowOptions options) {
        shown = placementId;
        options.resultCallback(result);
    }
}
