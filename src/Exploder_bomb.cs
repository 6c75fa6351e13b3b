/*
 * A Boss subclass that grows in and becomes touchable, then, once Exploder is called, plays a
 * fuse, spawns its blast about 1.9 s later and removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Exploder_bomb : Boss
{
    bool ablexp = true;
    CircleCollider2D CircleCollider2D;
    void Awake()
    {
        CircleCollider2D = GetComponent<CircleCollider2D>();
        InfactHP = HP;
        SpriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        StopParticles();
    }

    private void Start()
    {
        SetDamageFly();
        StartCoroutine(Apair());
    }
    IEnumerator Apair()
    {
        // The waits add up to the 0.35 s tween, so the sprite and collider appear during the
        // scale-up and the collider turns on as it ends.
        transform.DOScale(1,0.35f);
        yield return new WaitForSeconds(0.2f);
       SpriteRenderer.enabled = true;
        yield return new WaitForSeconds(0.15f);
        PlayParticleSystem(0);
        CircleCollider2D.enabled = true;
    }
    public void Exploder()
    {
        // The flag makes Exploder run only once.
        if (ablexp)
        {
            ablexp = false;
            StartCoroutine(exploder());
        }
    }
    IEnumerator exploder()
    {
        PlayParticleSystem(1);
        yield return new WaitForSeconds(0.15f);
        CreatAttackEffect(0, 4f);
        yield return new WaitForSeconds(1.75f);
        SpriteRenderer.enabled = false;
        // Damage is refreshed just before the attack is created.
        damage = GetDamage(8);
        CreatAttackAttack(0, 0.15f);        
        yield return new WaitForSeconds(0.05f);
        Destroy(gameObject);
    }
}
