/*
 * Per-object sound front end. In Start, it finds the shared audio objects under 'Audio' and the
 * main camera by name. Each play method then forwards a clip index plus a pan computed from this
 * object's horizontal offset from the camera. Footsteps use a selectable surface clip and can be
 * muted. Hurt sounds come either from an audioControle or from the NumberPool on a behurt object.
 * Every play method needs Start to have run first.
 */
using UnityEngine;

public class audioControler : MonoBehaviour
{
    /// <summary>
    /// These values are cast to indexes into the footsteps clip array, so their order must match
    /// that array.
    /// </summary>
    public enum Clips
    {
        water,
        waterH,
        waterH_2,
        stone,
        grass,
        snow,
        snowH,
        seven,
        eight,
        metal,
        metal2
    }

    public Clips footsteps = Clips.water;

    private GameObject _audioSource_2;
    private GameObject _audioSource_5;
    private audioControle _audioSource_0;
    private audioControle _audioSource_1;
    private audioControle _audioSource_3;
    private audioControle _audioSource_4;

    private Transform _camera;

    public bool ableFootSteps = true;

    private void Start()
    {
        _audioSource_0 = GameObject.Find("Audio/FootSteps").GetComponent<audioControle>();
        _audioSource_1 = GameObject.Find("Audio/Weapons").GetComponent<audioControle>();
        _audioSource_2 = GameObject.Find("Audio/Behurt");
        _audioSource_3 = GameObject.Find("Audio/Weapons_boss").GetComponent<audioControle>();
        _audioSource_4 = GameObject.Find("Audio/Weapons_crew").GetComponent<audioControle>();
        _audioSource_5 = GameObject.Find("Audio/Behurt_Punch");
        _camera = GameObject.Find("Main Camera").transform;

    }

    /// <summary>
    /// Only 0 to 4 map to a surface. Any other value keeps the current clip, so snow and later
    /// entries can only be chosen in the inspector.
    /// </summary>
    public void ChangeStep(int i)
    {
        switch (i)
        {
            case 0:
                footsteps = Clips.water;
                break;
            case 1:
                footsteps = Clips.waterH;
                break;
            case 2:
                footsteps = Clips.waterH_2;
                break;
            case 3:
                footsteps = Clips.stone;
                break;
            case 4:
                footsteps = Clips.grass;
                break;
            default:
                break;
        }


    }

    /// <summary>
    /// Passing true mutes footsteps, and passing false enables them again.
    /// </summary>
    public void CloseAudio(bool i)
    {
        ableFootSteps = !i;
    }

    #region FootStep
    public void PlayFootSteps()
    {
        if (ableFootSteps)
        {
            _audioSource_0.PlayAudio_FootSteps((int)footsteps, GetStereoPan());
        }

    }
    #endregion

    #region Weapon
    public void PlayWeapons(int i)
    {



        _audioSource_1.PlayAudio_Weapons(i, GetStereoPan());
    }
    #endregion


    #region Behurt
    /// <summary>
    /// Indexed hurt clips are panned through the Behurt object's audioControle. The overloads below
    /// play from a NumberPool instead, without passing a pan.
    /// </summary>
    public void PlayBehurt(int i)
    {
        _audioSource_2.GetComponent<audioControle>().PlayAudio_Behurt(i, GetStereoPan());
    }

    public void PlayBehurt()
    {
        _audioSource_2.GetComponent<NumberPool>().SetAudio();

    }
    public void PlayBehurt_Punch()
    {
        _audioSource_5.GetComponent<NumberPool>().SetAudio();

    }
    #endregion

    #region boss
    public void PlayWeapons_boss(int i)
    {
        _audioSource_3.PlayAudio_Weapons_Boss(i, GetStereoPan());
    }
    public void PlayWeapons_Crew(int i)
    {
        _audioSource_4.PlayAudio_Weapons_Crew(i, GetStereoPan());
    }
    #endregion

    private float GetStereoPan()
    {
        // The pan is the x offset from the camera times 0.8/7, clamped to the range -1 to 1. For
        // example, 3.5 units right gives 0.4, and 10 units left gives about -1.14, which is
        // clamped to -1.
        float pan = (gameObject.transform.position.x - _camera.position.x) / 7 * 0.8f;
        if (pan >= 1){pan = 1;}
        if (pan <= -1) { pan = -1; }
        return pan;
    }

}
