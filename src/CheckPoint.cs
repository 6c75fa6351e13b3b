/*
 * Acts as a one-shot challenge checkpoint. The first touch by a player-tagged collider plays
 * audio, reports to challengeControle.Points, stops the idle particles, hides the sprite and plays
 * the burst. Reset re-arms it, and challengeControle must be set before any touch.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public GameObject sprite;
    [HideInInspector] public ChallengeControle challengeControle;
    private AudioSource _audio;
    public ParticleSystem[] particleSystems;
    private bool once = true;
    private void Awake()
    {
        _audio = GetComponent<AudioSource>();
    }
    private void CheckPoints()
    {
        challengeControle.Points();
    }
    public void Reset()
    {
        particleSystems[0].Play();
        sprite.SetActive(true);
        once = true;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            if (once)
            {
                once = !once;
                _audio.Play();
                CheckPoints();
                particleSystems[0].Stop();
                sprite.SetActive(false);
                particleSystems[1].Play();
            }
        }
    }
}
