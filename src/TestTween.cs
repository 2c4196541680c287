/*
 * After one second, slides the object four units along its right axis over half a second, as an
 * offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;

public class TestTween : MonoBehaviour 
{
    private IEnumerator Start () {
        yield return new WaitForSeconds(1);

        transform.DOMove(transform.right * 4, .5f).SetRelative();
    }
}
