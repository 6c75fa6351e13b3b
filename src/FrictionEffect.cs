/*
 * On every physics step something stays in the trigger, spawns effects[0] at the contact point
 * from GetRayPoint and removes it after 2 s.
 */
using UnityEngine;

public class FrictionEffect : MonoBehaviour
{
    private Collider2D collider2;
    public GameObject[] effects;
    private void Awake()
    {
        collider2 = GetComponent<Collider2D>();
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        Destroy(Instantiate(effects[0], attackEffect.GetRayPoint(collision, collider2), this.transform.rotation), 2);
    }
}
