/*
 * Briefly changes an AudioSource. TurnDownVolume drops the volume to MinVolume and restores the
 * original after two seconds. SlowDownPitch halves the pitch for a given time and then sets it
 * back to 1. The original volume is taken once in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VolumeControle : MonoBehaviour
{
    float _coungdDown;
    bool coundDown;
    AudioSource AudioSource;
    float _defaultVolume;
    public float MinVolume;

    private void Awake()
    {
        AudioSource = GetComponent<AudioSource>();
        // Recorded once. Every restore goes back to this value, whatever the volume is changed to
        // later.
        _defaultVolume = AudioSource.volume;
    }
    void FixedUpdate()
    {
        CoundDown();
    }

    void CoundDown()
    {
        if (coundDown)
        {
            // Counted in physics time, so the two seconds follow Time.timeScale.
            _coungdDown -= Time.fixedDeltaTime;
            if (_coungdDown <= 0)
            {
                coundDown = false;
                AudioSource.volume = _defaultVolume;
            }
        }
    }

    /// <summary>
    /// The volume is set only when no countdown is running, but the timer is reset to 2 s on every
    /// call. Calls made 1.5 s apart keep the volume low until 2 s after the last one.
    /// </summary>
    public void TurnDownVolume()
    {
        if (!coundDown)
        {
            coundDown = true;
            AudioSource.volume = MinVolume;
        }
        _coungdDown = 2f;
    }

    public void SlowDownPitch(float duration)
    {
        // Only starts when the pitch is exactly 1, so a call during a slowdown is ignored and does
        // not restart it.
        if (AudioSource.pitch == 1)
        {
            StartCoroutine(SlowDown(duration));
        }
    }

    IEnumerator SlowDown(float duration)
    {
        AudioSource.pitch = 0.5f;
        yield return new WaitForSeconds(duration);
        // After the wait the pitch rises by 0.1 at most once, pauses 0.1 s in real time, and then
        // is set to 1.
        if (AudioSource.pitch < 1f)
        {
            AudioSource.pitch += 0.1f;
            yield return new WaitForSecondsRealtime(0.1f);
        }
        AudioSource.pitch = 1f;
    }
}
