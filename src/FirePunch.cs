/*
 * When this touches a FlyIcon, it spawns a short-lived secondary hit that copies the parent
 * attack's settings at half damage.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class Firepunch : MonoBehaviour
{
    public GameObject[] attack;
    public GameObject[] effect;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("FlyIcon"))
        {
            GameObject phenix = Instantiate(attack[0], transform.position, Quaternion.Euler(Vector3.zero));
            SetDamage(phenix);
            Destroy(phenix, 0.15f);
            Destroy(Instantiate(effect[0], transform.position, Quaternion.Euler(Vector3.zero)), 3f);
        }
    }

    private void SetDamage(GameObject gameObject)
    {
        attackEffect  creat_atk = gameObject.GetComponent<attackEffect>();
        attackEffect  fatherObj = GetComponentInParent<attackEffect>();
        // Integer halving: 75 becomes 37. An attackEffect must exist on this object or a parent.
        creat_atk.damage = fatherObj.damage/2;
        creat_atk._ifCritical = fatherObj._ifCritical;
        creat_atk._transform = fatherObj._transform;
        creat_atk._scDamage = fatherObj._scDamage;
        creat_atk._effectType = fatherObj._effectType;
        // Beat-back is forced on whatever the parent attack had.
        creat_atk._ifBeatBack = true;
    }
}
