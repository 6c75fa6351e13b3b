/*
 * Potion variant of attackEffect. A player collider on layer 9 that it touches is hurt, given a
 * damage-over-time object and debuffed. Contact with a 'potion'-tagged object spawns the borns
 * prefabs, destroys this potion and applies its BuffSet to the other potion.
 */
using UnityEngine;

public class attackEffect_Potion : attackEffect
{
    public GameObject Dot;
    private bool setbuff = true;
    public bool hard = false;
    public GameObject[] borns;


    private new void Awake()
    {
       
        try
        {
            buffSet = GetComponent<BuffSet>();
        }
        catch
        {
            setbuff = false;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 9)
        {
            if (collision.CompareTag("Player"))
            {
                Hurt(collision);
            }
        }

        // setbuff gates both the spawning and the buff.
        if (setbuff && collision.CompareTag("potion"))
        {
            CreatBorns();
            try
            {
                buffSet.SetBuff(collision.gameObject);
            }
            catch
            {
            }
        }

    }

    private void Hurt(Collider2D collision)
    {
        CaraMove _Cara;
        _Cara = collision.GetComponent<CaraMove>();

        // A protected player only gets the blocked effect, with no damage, dot or debuff.
        if (_Cara.beProtected)
        {
            GameObject.Find("beProtectedBeHurtEffect").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));
            return;
        }
        else
        {
            _Cara.Reflex(_gameobjectBornThis, damage);
            _Cara.BeHurt(damage, _damage_Plus, true, true, true, true, true, false);

            // The Dot object is spawned as a child of the player's transform, and its damageing
            // component is started with 5.
            GameObject dot = Instantiate(Dot, collision.transform);
            dot.GetComponent<damageing>().Start(5);
            _Cara.DebuffsStart(10, 0, 30, 10);
        }
        GameObject.Find("BeHurtEffect_2").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));

    }

    /// <summary>
    /// Spawns each prefab at this object's local position and rotation, then destroys this potion.
    /// If a spawn throws, the remaining spawns and the destroy are skipped.
    /// </summary>
    public void CreatBorns()
    {
        try
        {
            foreach (var born in borns)
            {
                Instantiate(born,transform.localPosition, transform.localRotation);
            }
            Destroy(gameObject);
        }
        catch
        {
        }

    }
}
