/*
 * Each Tab press flips whether the attached RawImage is drawn and plays the attached AudioSource;
 * both components must be on this object, as they are fetched once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Map : MonoBehaviour
{
    private RawImage rawImage;
    AudioSource audioSource;

    private int counta;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        rawImage = GetComponent<RawImage>();
    }
    private void Update()
    {
        Buttondown();
    }

    private void Buttondown()
    {
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            if (rawImage.enabled)
            {
                rawImage.enabled = false;
            }
            else
            {
                rawImage.enabled = true;
            }
            audioSource.Play();
        }

    }
}
