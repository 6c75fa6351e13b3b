/*
 * Runs one short boss attack: the object teleports in, faces a direction picked by _target,
 * attacks, teleports out and destroys itself. Start picks one of three timed coroutines from
 * _difficulty, and any other difficulty value starts nothing. The coroutines use the animator and
 * sprite renderer cached in Awake, and also the audio object found there by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Boss;
using Difficulty = enemy.difficulty;

public class Teleball : Boss
{
    public enum Target
    {
        Target,
        Player,
        up,
        down,
        left,
        right,
    }
    public Target _target;
    private void Awake()
    {
        animator = GetComponent<Animator>();
        SpriteRenderer = GetComponent<SpriteRenderer>();

        StopParticleSystem(0);
        StopParticleSystem(2);

        // GameObject.Find returns null when no object has this path; PlayTeleport would then fail
        // on its first call.
        _audioSource_4 = GameObject.Find("Audio/Weapons_crew");
    }

    GameObject _audioSource_4;
    private void Start()
    {
        switch(_difficulty)
        {
            case Difficulty.Normal: StartCoroutine(StartAttack());break;
            case Difficulty.Extra: StartCoroutine(StartAttack_extra()); break;
            case Difficulty.Extra_1: StartCoroutine(StartAttack_extra_1()); break;
        }
    }
    private void Update()
    {

    }
    /// <summary>
    /// Called before the attack area is created. Target ignores any exception from AutoTurnAround,
    /// and Player calls it twice without that guard. The fixed directions set an absolute z
    /// rotation, and down keeps the current rotation.
    /// </summary>
    private void TurnAound()
    {
        switch(_target)
        {
            case Target.Target:          
                try
                {
                    AutoTurnAround();
                }
                catch
                {

                }
                break;
            case Target.Player:             
                AutoTurnAround();            
                AutoTurnAround();
                break;
            case Target.up:
                transform.rotation = Quaternion.Euler(0, 0, 180);
                break;
            case Target.down:
                break;
            case Target.left:
                transform.rotation = Quaternion.Euler(0, 0, 90);
                break;
            case Target.right:
                transform.rotation = Quaternion.Euler(0, 0, -90);
                break;
        }
    }
    /// <summary>
    /// Shows particle system 0 and then passes the distance to the inherited Dash, with 0.3 as its
    /// first argument.
    /// </summary>
    private void Dash(float distance)
    {
        ParticleSystem[0].gameObject.SetActive(true);
        Dash(0.3f, distance);
    }
    /// <summary>
    /// Normal timeline of 7.7 s: the boss appears at 1 s and turns at 2 s, then triggers the attack
    /// at 2.5 s. It dashes with distance 13 at 5 s, hides at 6.5 s and is destroyed at 7.7 s.
    /// </summary>
    private IEnumerator StartAttack()
    {
        PlayTeleport(0);
        yield return new WaitForSeconds(1f);
        SpriteRenderer.enabled = true;
        damage = GetDamage(0);
        yield return new WaitForSeconds(1f);
        TurnAound();
        CreatAttackArea(0, 3);
        yield return new WaitForSeconds(0.5f);
        animator.SetTrigger("attack");
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(2f);
        PlayTeleport(1);
        Dash(13);
        CreatAttackAttack(0,0.15f);
        yield return new WaitForSeconds(1f);
        PlayTeleport(2);
        PlayParticleSystem(2);
        StopParticleSystem(3);
        yield return new WaitForSeconds(0.5f);
        SpriteRenderer.enabled = false;
        yield return new WaitForSeconds(1.2f);
        Destroy(gameObject);
    }
    /// <summary>
    /// Extra uses damage entry 1 and triggers the attack together with the area and effect. It
    /// fires weapon 0 at 5 s instead of dashing, and it also ends at 7.7 s.
    /// </summary>
    private IEnumerator StartAttack_extra()
    {
        PlayTeleport(0);
        yield return new WaitForSeconds(1f);
        SpriteRenderer.enabled = true;
        damage = GetDamage(1);
        yield return new WaitForSeconds(1f);
        TurnAound();
        CreatAttackArea(0, 3);
        animator.SetTrigger("attack");
        CreatAttackEffect(0, 3.25f);
        yield return new WaitForSeconds(3);
        animator.SetBool("casting", true);
        PlayWeapons(0);
        animator.SetBool("casting", false);
        yield return new WaitForSeconds(1f);
        PlayTeleport(2);
        PlayParticleSystem(2);
        StopParticleSystem(3);
        yield return new WaitForSeconds(0.5f);
        SpriteRenderer.enabled = false;
        yield return new WaitForSeconds(1.2f);
        Destroy(gameObject);
    }
    /// <summary>
    /// Extra_1 adds a second area and effect at 4.5 s and fires weapon 0 at 5 s and 6 s, so it ends
    /// at 8.7 s.
    /// </summary>
    private IEnumerator StartAttack_extra_1()
    {
        PlayTeleport(0);
        yield return new WaitForSeconds(1f);
        SpriteRenderer.enabled = true;
        damage = GetDamage(1);
        yield return new WaitForSeconds(1f);
        TurnAound();
        CreatAttackArea(0, 3);
        animator.SetTrigger("attack");
        CreatAttackEffect(0, 3.25f);
        yield return new WaitForSeconds(2.5f);
        CreatAttackArea(1, 1.5f);
        CreatAttackEffect(1, 1.75f);
        yield return new WaitForSeconds(0.5f);
        animator.SetBool("casting", true);
        PlayWeapons(0);
        animator.SetBool("casting", false);
        yield return new WaitForSeconds(1f);
        PlayWeapons(0);
        yield return new WaitForSeconds(1f);
        PlayTeleport(2);
        PlayParticleSystem(2);
        StopParticleSystem(3);
        yield return new WaitForSeconds(0.5f);
        SpriteRenderer.enabled = false;
        yield return new WaitForSeconds(1.2f);
        Destroy(gameObject);
    }
    /// <summary>
    /// Index 0 is played on arrival, 1 with the dash and 2 on departure.
    /// </summary>
    private void PlayTeleport(int array)
    {
        _audioSource_4.GetComponent<audioControle>().PlayAudio_Weapons_Crew(array, 0f);
    }
    public void PlayAudio()
    {

    }
}
