/*
 * Wraps Unity Ads into two calls: a rewarded video that reports success or a failure flag, and an
 * interstitial that reports completion through a single callback. Both check readiness first. When
 * no ad is ready, they call the callback at once instead of showing anything.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads {
    public static bool isAvailable {
        get {
            return (Advertisement.isInitialized 
                && Advertisement.isSupported 
                && Advertisement.IsReady());
        }
    }

    static System.Action onDone;
    
     
    //Show rewarded video
    public static void Rewarded (System.Action OnSuccess, System.Action<bool> OnFail) {
        // When the rewarded placement is not ready, OnFail(true) runs synchronously, the same
        // result as a failed show.
        if (Advertisement.IsReady("rewardedVideo")) {
            var options = new ShowOptions { resultCallback = result => {
                switch (result)
                    {
                        case ShowResult.Finished:
                            OnSuccess();
                            break;
                        case ShowResult.Skipped:
                            // A skip passes false and a failure passes true, so callers can tell
                            // an error from a skip by the user.
                            OnFail(false);
                            break;
                        case ShowResult.Failed:
                            OnFail(true);
                            break;
                    }
            } };
            Advertisement.Show("rewardedVideo", options);
        } else {
            OnFail(true);
        }
    }

    //Show interstitial ad
    public static void Show (System.Action OnDone = null) {
        if (OnDone == null) {
            // Replacing null with a no-op lets both paths below call OnDone without a null check.
            OnDone = () => {};
        }
        if (Advertisement.IsReady()) {
            var options = new ShowOptions { resultCallback = result => {
                OnDone();
            }};
            Advertisement.Show(options);
        } else {
            OnDone();
        }
    }
}
