/*
 * Plays one clip at a time on this object's AudioSource. Each PlayAudio_ method stops the current
 * sound, loads the indexed clip from its own array, sets the stereo pan and plays it. It then asks
 * the 'background' VolumeControle to turn down when ControlVolume is set. Callers pass both the
 * index and the pan, and an index outside the array throws.
 */
using UnityEngine;

public class audioControle : MonoBehaviour
{
    private VolumeControle background;
    private AudioSource AudioSource;
    public AudioClip[] footStepsClips;
    public AudioClip[] weaponsClips;
    public AudioClip[] behurtClips;
    public AudioClip[] weapons_Boss;
    public AudioClip[] weapons_crew;
    /// <summary>
    /// Must be set before Start, because only then is the background object looked up, and
    /// TurnDownVolume depends on that lookup.
    /// </summary>
    public bool ControlVolume=false;

    private void Awake()
    {
        AudioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        if (ControlVolume)
        {
            background = GameObject.Find("background").GetComponent<VolumeControle>();
        }
    }

    private void Update()
    {

    }


    public void PlayAudio_FootSteps(int clips, float LorR)
    {
        // Stopping first means a new request cuts off the previous clip on this source instead of
        // playing over it.
        AudioSource.Stop();
        AudioSource.clip = footStepsClips[clips];
        // LorR is the pan from -1 (left) to 1 (right), as computed by audioControler.
        AudioSource.panStereo = LorR;
        AudioSource.Play();
        TurnDownVolume();
    }

    public void PlayAudio_Weapons(int clips, float LorR)
    {
        AudioSource.Stop();
        AudioSource.clip = weaponsClips[clips];
        AudioSource.panStereo = LorR;
        AudioSource.Play();
        TurnDownVolume();
    }

    public void PlayAudio_Behurt(int clips, float LorR)
    {
        AudioSource.Stop();
        AudioSource.clip = behurtClips[clips];
        AudioSource.panStereo = LorR;
        AudioSource.Play();
        TurnDownVolume();
    }

    public void PlayAudio_Weapons_Boss(int clips, float LorR)
    {
        AudioSource.Stop();
        AudioSource.clip = weapons_Boss[clips];
        AudioSource.panStereo = LorR;
        AudioSource.Play();
        TurnDownVolume();
    }

    public void PlayAudio_Weapons_Crew(int clips, float LorR)
    {
        AudioSource.Stop();
        AudioSource.clip = weapons_crew[clips];
        AudioSource.panStereo = LorR;
        AudioSource.Play();
        TurnDownVolume();
    }

    private void TurnDownVolume()
    {
        if (ControlVolume)
        {
            background.TurnDownVolume();
        }
    }
}
