/*
 * Spawns repeated damage bursts at this position and then removes itself. CreatTornado picks the
 * burst kind: none repeats prefab 0, and spread repeats prefab 2. Plus first spawns prefab 1 with
 * duration-scaled damage and a 6 s effect, then repeats prefab 0. Each burst copies this object's
 * damage stats into a 0.4 s damage object (two of them when ifdouble is set) and shows the
 * matching effect for 3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Attack_Effect_icetornado : attackEffect
{
    public enum Type
    {
        none,
        plus,
        spread
    }
    public bool ifdouble;
    public ParticleSystem system;
    public GameObject[] prefabOnTriggerEnter;
    public GameObject[] effectOnTriggerEnter;


    void Start()
    {
    }

    void SetDamage(GameObject gameObject)
    {
        attackEffect he = gameObject.GetComponent<attackEffect>();
        he.damage = this.damage;
        he._ifCritical = this._ifCritical;
        he._transform = this._transform;
        he._scDamage = this._scDamage;
        he._effectType = this._effectType;
    }
    void SetDamage2(GameObject gameObject,int duration)
    {
        attackEffect he = gameObject.GetComponent<attackEffect>();
        // Damage scales with duration in tenths: damage 50 with duration 4 gives 20.
        he.damage = this.damage * duration / 10;
        he._ifCritical = this._ifCritical;
        he._transform = this._transform;
        he._scDamage = this._scDamage;
        he._effectType = this._effectType;
    }

    /// <summary>
    /// Each kind indexes the arrays directly: none uses 0, plus uses 1 and 0, and spread uses 2.
    /// </summary>
    public void CreatTornado(Type type, int durationn)
    {
        switch (type)
        {
            case Type.none:
                StartCoroutine(creat(durationn, 0));
                break;
            case Type.plus:
                this.SetDamage2(Instantiate(prefabOnTriggerEnter[1], transform.position, Quaternion.Euler(Vector3.zero)),durationn);
                if (this.ifdouble)
                    this.SetDamage2(Instantiate(prefabOnTriggerEnter[1], transform.position, Quaternion.Euler(Vector3.zero)), durationn);
                GameObject go4 = Instantiate(effectOnTriggerEnter[1], transform.position, Quaternion.Euler(Vector3.zero));
                Destroy(go4, 6f);
                StartCoroutine(creat(durationn, 0));
                break;
            case Type.spread:
                StartCoroutine(creat(durationn, 2));
                break;
        }
    }
    IEnumerator creat(int dutation, int type)
    {
        Creat(type);
        // Bursts happen at 0 s and then once a second, durationn of them in all. A value of 3
        // gives bursts at 0, 1 and 2 s with removal right after the last; 1 or less gives one
        // burst and immediate removal.
        for (int i = 1; i < dutation; i++)
        {
            yield return new WaitForSeconds(1);
            Creat(type);
        }
        Destroy(gameObject);
    }

    private void Creat(int type)
    {
        GameObject go2 = Instantiate(prefabOnTriggerEnter[type], transform.position, Quaternion.Euler(Vector3.zero));
        SetDamage(go2);
        Destroy(go2, 0.4f);

        if (this.ifdouble)
        {
            GameObject go2_2 = Instantiate(prefabOnTriggerEnter[type], transform.position, Quaternion.Euler(Vector3.zero));
            SetDamage(go2_2);
            Destroy(go2_2, 0.4f);
        }

        GameObject go3 = Instantiate(effectOnTriggerEnter[type], transform.position, Quaternion.Euler(Vector3.zero));
        Destroy(go3, 3f);
    }
}
