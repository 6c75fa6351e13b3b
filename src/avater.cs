/*
 * Boss-derived minion whose behaviour depends on _type. Start calls the base helpers
 * ResetTargetObj and SetDamageFly, then ResetAvater. ResetAvater scales the minion to full size by
 * tween and enables collider2, with each type adding its own step. 'stone' starts the first
 * particle system. 'mud' shows an attack area, then spawns attack objects it keeps in a list.
 * 'trangle_update' repeats a player-aimed attack every 9 seconds. The kept mud objects are
 * destroyed together with the minion.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class avater : Boss
{
    private Transform _transform;
    public ParticleSystem[] particleSystems;
    public enum Type
    {
        stone,mud,trangle,trangle_update
    }
    public Type _type;
    private List<GameObject> attackAttackObj;
    public Collider2D collider2;
    public int trangleAmout = 0;
    private void Awake()
    {
        _transform = GetComponent<Transform>();
        // Copies HP into InfactHP when the minion spawns.
        InfactHP = HP;
    }
    private void Start()
    {
        ResetTargetObj();
        SetDamageFly();
        ResetAvater();

    }
    private void ResetPss()
    {
        foreach (var particle in particleSystems)
        {
            particle.Stop();
        }
    }
    IEnumerator Apair()
    {
        // The wait matches the 0.15 s tween, so the collider turns on only once the minion is
        // fully grown.
        _transform.DOScale(1, 0.15f);
        yield return new WaitForSeconds(0.15f);
        collider2.enabled = true;
        particleSystems[0].Play();

    }
    IEnumerator Apair_1()
    {
        damage = GetDamage(4);
        // The list is only created here, so for other types it stays null.
        attackAttackObj = new List<GameObject>();
        _transform.DOScale(1, 0.75f);
        yield return new WaitForSeconds(0.75f);
        collider2.enabled = true;
        // Attack area 0 warns for 2.5 s, and the wait below matches it before the attack objects
        // are spawned.
        CreatAttackArea(0,2.5f);
        yield return new WaitForSeconds(2.5f);
        attackAttackObj.Add(Instantiate(attackAttack[0], transform.position, transform.rotation));
        attackAttackObj.Add(Instantiate(attackAttack[1], transform.position, transform.rotation));
        attackAttackObj.Add(Instantiate(attackEffect[0], transform.position, transform.rotation));
        // Only the second spawned object receives this minion's damage and flags.
        SetDamage(attackAttackObj[1], damage, _ifBeatBack, _beProtect, _ifbekill);

    }
    IEnumerator Apair_2()
    {
        damage = GetDamage(2);
        _transform.DOScale(1, 0.75f);
        yield return new WaitForSeconds(0.75f);
        collider2.enabled = true;
    }

    public void Tranglle(int i)
    {
        StartCoroutine(trangle(i));
    }
    /// <summary>
    /// Loops for as long as the coroutine lives. After a 2 s delay, a triangle attack starts every
    /// 9 s. Each attack takes about 5 s, so attacks do not overlap. trangleAmout is read on each
    /// pass, so a change takes effect on the next cycle.
    /// </summary>
    IEnumerator trangles()
    {
        yield return new WaitForSeconds(2);
        while (true)
        {
            Tranglle(trangleAmout);
            yield return new WaitForSeconds(9);
        }
        

        
    }
    IEnumerator trangle(int i)
    {
        // Area 8+i tracks the player for 2.5 s. The angle to the player is then fixed, and area i
        // warns along that angle for 2.5 s before the attack and effect fire. For example, i = 1
        // uses areas 9 and 1.
        CreatAttackAreaB(8 + i, 2.5f).GetComponent<TurnAround1>().StartLock(player);
        yield return new WaitForSeconds(2.5f);
        float angel = GetRotation(player);
        CreatAttackArea(i, 2.5f, angel);
        yield return new WaitForSeconds(2.5f);
        CreatAttackAttack(0, angel, 0.15f);

        CreatAttackEffect(0, transform.position, 2,angel);
    }
    private void OnDestroy()
    {
        try
        {

            // For types that never created the list, the loop throws on null and the catch ignores
            // it.
            foreach (var obj in attackAttackObj)
            {
                Destroy(obj);
            }
        }
        catch
        {

        }

    }

    private void ResetAvater()
    {
        switch (_type)
        {
            case Type.stone:
                StartCoroutine(Apair());
                break;
            case Type.mud:
                StartCoroutine(Apair_1());
                break;
            case Type.trangle:
                StartCoroutine(Apair_2());
                break;
            // This type uses the same appearance as trangle and adds the repeating attack loop.
            case Type.trangle_update:
                StartCoroutine(Apair_2());
                StartCoroutine(trangles());
                break;
        }
    }
}
