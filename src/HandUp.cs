using System.Collections;
using UnityEngine;

/// <summary>
/// Pauses the game (Time.timeScale 0) for the pause menu, the results screen and tutorial pop-ups,
/// until Resume.
/// </summary>
public class HandUp : MonoBehaviour
{
    /// <summary>
    /// Set while a HandUp holds the pause, so GameControle.Stop does not end it.
    /// </summary>
    public static bool paused;

    /// <summary>
    /// The pause starts after delay seconds of real time.
    /// </summary>
    public void Pause(float delay)
    {
        StartCoroutine(pause(delay));
    }

    IEnumerator pause(float delay)
    {
        yield return new WaitForSecondsRealtime(delay);
        paused = true;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Also drops a pause still waiting for its delay.
    /// </summary>
    public void Resume()
    {
        StopAllCoroutines();
        paused = false;
        Time.timeScale = 1;
    }
}
