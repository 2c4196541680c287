/*
 * On match failure, the orthographic camera zooms in to size 4 in about a sixth of a second, then
 * out to size 7 over the rest of a second.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class CameraFX : MonoBehaviour 
{
    public Match Match;
    private Camera cameraObject;

    private void Start () {
        cameraObject = GetComponent<Camera>();

        Match.OnFail += Animate;
    }

    private void OnDestroy () {
        Match.OnFail -= Animate;
    }

    public void Animate () {
        Sequence mySequence = DOTween.Sequence();

        mySequence.Append(cameraObject.DOOrthoSize(4, .16666667f)).Append(cameraObject.DOOrthoSize(7, .8333333f));
    }
}
