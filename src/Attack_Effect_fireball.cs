/*
 * Turns a Damage_Player fireball's contact into a short-lived damage object plus a visual effect.
 * On entering a Boss, Crew, Egg, Others, wall or Exploder collider, Hurt spawns the damage prefab
 * at the fireball's own position. It copies this object's damage stats into that prefab, removes
 * it after 0.15 s, and shows the effect for 3 s.
 */
using UnityEngine;

public class Attack_Effect_fireball : attackEffect
{
    public GameObject prefabOnTriggerEnter;
    public GameObject effectOnTriggerEnter;

    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        switch (this.tag)
        {
            case "Damage_Player":
                switch (collision.tag)
                {
                    case "Boss":
                        this.Hurt(collision);
                        break;
                    case "Crew":
                        this.Hurt(collision);
                        break;
                    case "Egg":
                        this.Hurt(collision);
                        // A controllable Egg also fires its area attack when hit.
                        if (collision.GetComponent<Egg>()._ableControl)
                        {
                            collision.GetComponent<Egg>().DoAttack_Aoe();
                        }
                        break;
                    case "Others":
                        this.Hurt(collision);
                        break;
                    case "wall":
                        this.Hurt(collision);
                        break;
                    case "Exploder":
                        this.Hurt(collision);
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// The prefab must have an attackEffect component. Only damage, the crit flag, _transform and
    /// _scDamage are copied, so _effectType keeps the prefab's value.
    /// </summary>
    void SetDamage(GameObject gameObject)
    {
        attackEffect he = gameObject.GetComponent<attackEffect>();
        he.damage = this.damage;
        he._ifCritical = this._ifCritical;
        he._transform = this._transform;
        he._scDamage = this._scDamage;
    }
    void Hurt(Collider2D collision)
    {
        GameObject go = Instantiate(prefabOnTriggerEnter, transform.position, transform.rotation);
        SetDamage(go);
        Destroy(go, 0.15f);
        GameObject go1 = Instantiate(effectOnTriggerEnter, transform.position, Quaternion.Euler(Vector3.zero));
        Destroy(go1, 3f);
    }
}
