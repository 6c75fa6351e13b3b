/*
 * A Boss subclass that can play a landing intro and then explodes once when Explosion is called.
 * Without the intro, its collider is live at once. With the intro, the collider waits until the
 * landing finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;




public class Exploder : Boss
{
    public CircleCollider2D CircleCollider2D;
    public bool areaFollow;
    public bool apair = true;
    private bool _ableExplosion = true;
    private void Awake()
    {
        InfactHP = HP;
        ResetTargetObj();
        animator = GetComponent<Animator>();
        StopParticleSystem(0);
    }
    private void Start()
    {
        SetDamageFly();
        if (apair)
        {
            StartCoroutine(Apair());
        }
        else
        {
            animator.enabled = false;
            CircleCollider2D.enabled = true;
        }
    }

    /// <summary>
    /// The flag is cleared before the coroutine starts, so repeated calls do nothing.
    /// </summary>
    public void Explosion()
    {
        if (_ableExplosion)
        {
            _ableExplosion = false;
            beProtected = true;
            StartCoroutine(Explosion_0());
           
        }
        
    }
    /// <summary>
    /// Shows the warning area for 1 s, then spawns the blast and its effect and removes the object.
    /// </summary>
    IEnumerator Explosion_0()
    {
        if(areaFollow)
        {
            CreatAttackArea_follow(0, 1);
        }
        else
        {
            CreatAttackArea(0, 1);
        }
       
        yield return new WaitForSeconds(1f);
        CreatAttackAttack(0, 0.15f);
        CreatAttackEffect(0, 2f);
        Destroy(this.gameObject);
        
    }

   /// <summary>
   /// Warning area 1 shows for 3 s. After 2.5 s the fall trigger fires and the sprite appears; 0.5
   /// s later the landing attack spawns. After 0.3 s more it sleeps and starts particles, and 0.1 s
   /// later the animator stops and the collider turns on, about 3.4 s in total.
   /// </summary>
   IEnumerator Apair()
    {
        damage = GetDamage(0);
        if (areaFollow)
        {
            CreatAttackArea_follow(1, 3f);
        }
        else
        {
            CreatAttackArea(1, 3f);
        }
        yield return new WaitForSeconds(2.5f);
        animator.SetTrigger("fallen");
        GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        CreatAttackAttack(1, 0.15f);
        CreatAttackEffect(1, 2f);
        yield return new WaitForSeconds(0.3f);
        animator.SetBool("sleep",true);
        PlayParticleSystem(0);
        yield return new WaitForSeconds(0.1f);
        animator.enabled = false;
        CircleCollider2D.enabled = true;
    }

    private float GetStereoPan()
    {
        // Maps x to a pan value and clamps it to [-1, 1]; x = 3.5 gives 0.4, and x = 10 gives
        // about 1.14, clamped to 1.
        float stereoPan = gameObject.transform.position.x/7 * 0.8f;
        Debug.Log(stereoPan);
        if(stereoPan>=1)
        {
            stereoPan = 1;
        }
        if (stereoPan <= -1)
        {
            stereoPan = -1;
        }
        return stereoPan;
    }

}
