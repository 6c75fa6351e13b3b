/*
 * Pans this object's AudioSource left or right every frame from its world x position, and offers a
 * method to start that source playing.
 */
using UnityEngine;

public class AudioLorR : MonoBehaviour
{
    private AudioSource AudioSource;
    private void Awake()
    {
        AudioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {

    }

    private void Update()
    {
        SetStrreoPan();
    }

    private void SetStrreoPan()
    {
        AudioSource.panStereo = GetStereoPan();
    }
    private float GetStereoPan()
    {
        // The pan is x divided by 14, clamped to the range -1 to 1; for example x = 7 gives 0.5,
        // and x = 20 gives about 1.43, which is clamped to 1.
        float pan = (gameObject.transform.position.x) / 7 * 0.5f;
        if (pan >= 1) { pan = 1; }
        if (pan <= -1) { pan = -1; }
        return pan;
    }

    public void PlayAudio()
    {
        GetComponent<AudioSource>().Play();
    }



}
