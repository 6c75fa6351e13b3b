/*
 * Crossfades background music: a coroutine lowers the AudioSource volume in 0.05 steps every 0.1
 * seconds, plays the clip at the given index, then raises the volume back toward the level it had
 * at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BgmControle : MonoBehaviour
    {
    public static BgmControle instance;
    public AudioClip[] audios;

    AudioSource audioSource;
    Coroutine coroutine;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        instance = this;
    }
    public void ChangeBgm(int number)
    {
        // Stops any fade still running, so two coroutines never change the volume at once.
        try { StopCoroutine(coroutine); } catch { }
        coroutine = StartCoroutine(changebgm(number));
    }
    IEnumerator changebgm(int number)
    {
        while (audioSource.volume >= 0.1f)
        {
            audioSource.volume -= 0.05f;
            yield return new WaitForSeconds(0.1f);
        }
        audioSource.clip = audios[number];
        audioSource.Play();
        while (audioSource.volume <= vol)
        {
            audioSource.volume += 0.05f;
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Fade-in target, read in Start after Awake has fetched the AudioSource.
    /// </summary>
    float vol;
    void Start()
    {
        vol = audioSource.volume;
    }
}
