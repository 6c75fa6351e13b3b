/*
 * Waits 2 s after Start, then uses DOTween to raise the light's intensity to 15 over 3 s.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lightFortractor : MonoBehaviour
{
    public Light _light;
    void Start()
    {
        StartCoroutine(L());
    }
    void Update()
    {

    }
    IEnumerator L()
    {
        yield return new WaitForSeconds(2f);
        _light.DOIntensity(15f, 3f);
    }
}
