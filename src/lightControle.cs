/*
 * Repeats a lightning cycle every CD seconds using DOTween. Each cycle plays the particles, after
 * CD - 1 s raises the light to 0.25 over 1 s, then starts the next cycle and fades the light to 0
 * over 2.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class lightControle : MonoBehaviour
{
    public Light _light;
    public float CD = 5f;

    public ParticleSystem _particleSystem;
    private void Awake()
    {
        _particleSystem.Stop();
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Lighting());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator Lighting()
    {
        _particleSystem.Play();
        yield return new WaitForSeconds(CD - 1f);
        _light.DOIntensity(0.25f, 1f);
        yield return new WaitForSeconds(1f);
        // The next cycle starts before the fade, so the two overlap. With CD 5, the fade ends 2.5
        // s in and the next brighten begins at 4 s.
        StartCoroutine(Lighting());
        _light.DOIntensity(0f, 2.5f);
    }
}
