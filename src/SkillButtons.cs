/*
 * Drives the display of one skill button. State machines select its colour and buff states, child
 * objects show a triangle marker and a question mask, and particle systems burst when the button
 * is revealed or given a new sprite. SkillButtonsControle calls these methods by index.
 */
using UnityEngine;
using UnityEngine.UI;
public class SkillButtons : MonoBehaviour
{
    public Pixelplacement.StateMachine stateMachine;
    public Pixelplacement.StateMachine stateMachine_buffs;
    public Image _image_main;
    public GameObject _trangle;
    public GameObject mask_;
    public CountaClock countaClock;
    public ParticleSystem _particleSystem;
    public ParticleSystem _particleSystem_smoke;
    /// <summary>
    /// With no time given, the clock gets the default t of 3.
    /// </summary>
    public void SetClock(bool y,float t=3)
    {
        countaClock.STARTc(y,t);
    }
    public void SetColor(int i)
    {
        stateMachine.ChangeState(i);
    }
    public void SetBuff(int i)
    {
        stateMachine_buffs.ChangeState(i);
    }
    
    public void SetTrangle(bool i)
    {
        _trangle.SetActive(i);
    }
    public void Setquestion(bool i)
    {
        mask_.SetActive(i);
        // The particle burst plays only when the mask is hidden, as the button is revealed.
        if(!i)
        {
            _particleSystem.Play();
        }
    }

    public void SetImage(Sprite sprite)
    {
        _image_main.sprite = sprite;
        // Every sprite change plays the burst, including the resets from
        // SkillButtonsControle.ResetAllImages.
        _particleSystem.Play();
    }
    public void Smoke(bool i)
    {
        if (i)
        {
            _particleSystem_smoke.Play();
        }
        else
        {
            _particleSystem_smoke.Stop();
        }
    }
}
