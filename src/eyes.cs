/*
 * A Boss subclass whose Beam turns it, faces the target, shows a warning area and then fires.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class eyes : Boss
{
    private void Awake()
    {
        animator = GetComponent<Animator>();
        InfactHP = HP;
    }
    // Start is called before the first frame update
    void Start()
    {
        SetDamageFly();
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void FixedUpdate()
    {
        // The rotation countdown runs on the fixed physics step.
        RotationTurnningCoundDown();
    }

    public void Beam()
    {
       
        try
        {
            StartCoroutine(beam());
        }
        catch 
        {
        }

    }
    /// <summary>
    /// Turns for 0.5 s, then faces targetGameObject and shows area 0 for 1.5 s. Damage is set at
    /// the start of that wait, and the effect fires after it, lasting 0.75 s.
    /// </summary>
    IEnumerator beam()
    {


        ((enemy)this).TurnAround(0.5f);
        yield return new WaitForSeconds(0.5f);
        AutoTurnAround(targetGameObject);
        CreatAttackArea(0, 1.5f);
        damage = GetDamage(1);
        yield return new WaitForSeconds(1.5f);
        CreatAttackEffect(0, 0.75f);
    }
}
