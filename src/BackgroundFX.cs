/*
 * Flashes the background image when the match fails or succeeds. It subscribes to the Match events
 * in Start and unsubscribes in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class BackgroundFX : MonoBehaviour 
{
    public Match Match;

    private Image backgroundImage;
    public Color startLose;
    public Color endLose;

    public Color startWin;
    public Color endWin;

    private void Start () {
        backgroundImage = GetComponent<Image>();

        Match.OnFail += LoseEffect;
        Match.OnSuccess += WinEffect;
    }

    private void OnDestroy () {
        Match.OnFail -= LoseEffect;
        Match.OnSuccess -= WinEffect;
    }


    private void LoseEffect () {
        backgroundImage.color = startLose;

        Sequence mySequence = DOTween.Sequence();

        // The colour snaps to the start colour, tweens to the end colour over 0.25 s, then returns
        // over 0.75 s, for a one-second flash.
        mySequence.Append(backgroundImage.DOColor(endLose, .25f)).Append(backgroundImage.DOColor(startLose, .75f));
    }

    private void WinEffect () {
        backgroundImage.color = startWin;

        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(backgroundImage.DOColor(endWin, .25f)).Append(backgroundImage.DOColor(startWin, .75f));
    }
}
