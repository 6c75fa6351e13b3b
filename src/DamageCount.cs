/*
 * Sits under a damageable object and records the parent's InfactHP at start. It plays its
 * particles and sound 0.5 s before delayTime. At delayTime it deals half the HP lost in between as
 * extra damage through BeHurt, showing a hit effect from a pool found by name.
 */
using UnityEngine;

public class DamageCount : MonoBehaviour
{
    [HideInInspector]
    public int HP_Gap;

    private int HP_1;

    private GameObject go;

    public float delayTime;

    public ParticleSystem ps;

    public GameObject effect;

    private void Awake()
    {
        ps.Stop();
        go = transform.parent.gameObject;
    }

    private void Start()
    {
        HP_1 = GetHp(go);
        Debug.Log("HP_1="+HP_1);
        Invoke("PS", delayTime - 0.5f);
        Invoke("Do", delayTime);
    }

    /// <summary>
    /// Objects with other tags give 0.
    /// </summary>
    private int GetHp(GameObject target)
    {
        if (target.CompareTag("Crew") || target.CompareTag("Boss") || target.CompareTag("Egg") || target.CompareTag("Exploder") || target.CompareTag("Others"))
        {
            return target.GetComponent<enemy>().InfactHP;
        }

        if(target.CompareTag("Player"))
        {
            return target.GetComponent<CaraMove>().InfactHP;
        }

        return 0;
    }

    /// <summary>
    /// Protected parents get a zero-damage BeHurt and the protected effect. Any exception, such as
    /// a parent without an enemy component, is swallowed.
    /// </summary>
    private void Hurt(int damage)
    {
        try
        {
            if (!transform.parent.GetComponent<enemy>().beProtected)
            {
                GameObject.Find("BeHurtEffect").GetComponent<NumberPool>().SetAttackEffect(go.transform.position);
                transform.parent.GetComponent<enemy>().BeHurt(damage, false, false, true, 38, false, true, true);
                Debug.Log("-><color=#FF0000>_able_Musoutensei="+damage+"</color>");
            }
            else
            {
                GameObject.Find("beProtectedBeHurtEffect").GetComponent<NumberPool>().SetAttackEffect(go.transform.position);
                transform.parent.GetComponent<enemy>().BeHurt(0, true, true, true, 0, true, true, true);
            }
        } catch { }
    }

    private void Do()
    {
        // Integer division: a loss of 75 HP gives 37. A gain or no change deals nothing.
        HP_Gap = (HP_1 - GetHp(go)) / 2;
        if (HP_Gap > 0)
        {
            Hurt(HP_Gap);
        }
    }

    private void PS()
    {
        ps.Play();
        ps.gameObject.GetComponent<AudioSource>().Play();
    }
}
