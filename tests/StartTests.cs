/*
 * These tests check the text entry points, a tween component and the ad helpers. Program.Start
 * returns a text dump of active screens and displays. Program.Act takes a command string and
 * returns the dump after it. The tween test registers its own scene builder in SceneManager.scenes
 * before loading it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Scene {
    [Fact]
    public void Start_OpensTheTitleWithNewData_ThenTakesButtonPresses () {
        Assert.StartsWith("screens: Title\nCoins: 0\nHearts: 10/10\n", Program.Start());
        Assert.Contains("screens: Shop\nWallet: $0\n", Program.Act("UI OpenShop"));
    }

    [Fact]
    public void TestTween_AfterOneSecond_MovesFourToItsRightInHalfASecond () {
        SceneManager.scenes["Tween"] = () => {
            var mover = new GameObject("Mover");
            // Turned 90 degrees, the mover's right points up, so moving four to its right ends at
            // y 4 with x unchanged.
            mover.transform.rotation = Quaternion.Euler(0, 0, 90);
            mover.AddComponent(typeof(TestTween));
        };
        Load("Tween");
        Transform transform = All<TestTween>()[0].transform;

        // After 63 frames the one-second wait has not yet moved it. 32 more frames cover the
        // half-second move.
        Run(63);
        Assert.Equal(0, transform.position.y);
        Run(32);
        Assert.Equal(4, transform.position.y, 3);
        Assert.Equal(0, transform.position.x, 3);
    }

    [Fact]
    public void Ads_RewardedCallsBackEachResult_InterstitialWhenDone () {
        string got = null;
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished }) {
            // Each preset result must reach the matching callback: Finished goes to the first, and
            // Failed or Skipped to the second with its flag.
            Advertisement.result = result;
            Ads.Rewarded(() => got = "Finished", failed => got = failed ? "Failed" : "Skipped");
            Assert.Equal(result.ToString(), got);
        }
        Ads.Show(() => got = "done");
        Assert.Equal("done", got);
        // Show runs the done callback and leaves Advertisement.shown null.
        Assert.Null(Advertisement.shown);
    }
}
