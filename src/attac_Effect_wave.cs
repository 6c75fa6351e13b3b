/*
 * Handles a wave attack's hits. When this Damage_Player object enters a Boss, Crew, Egg, Others or
 * Exploder collider, Hurt checks the target's enemy component. Protected targets only get a pooled
 * block effect. Other targets get a pooled hit effect and take damage, and they become CaraMove's
 * target if none is set. When RoleAble[0] is true, they also get a follow-up damage prefab
 * carrying this wave's stats.
 */
using UnityEngine;


public class attac_Effect_wave : attackEffect
{
    public GameObject prefabOnTriggerEnter;


    void OnTriggerEnter2D(Collider2D collision)
    {
        Debug.Log("OnTriggerEnter2D");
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
                        if (collision.GetComponent<Egg>()._ableControl)
                        {
                            collision.GetComponent<Egg>().DoAttack_Aoe();
                        }
                        break;
                    case "Others":
                        this.Hurt(collision);
                        break;
                    case "Exploder":
                        this.Hurt(collision);
                        break;

                }
                break;
        }
    }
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
        // Every listed tag must carry an enemy component, or this throws.
        if (collision.GetComponent<enemy>().beProtected)
        {
            // Effect pools are found by object name on every hit, so the scene needs objects with
            // exactly these names holding a NumberPool.
            GameObject.Find("beProtectedBeHurtEffect").GetComponent<NumberPool>().SetAttackEffect(this.GetRayPoint(collision));
        }
        else
        {
            GameObject.Find("BeHurtEffect_2").GetComponent<NumberPool>().SetAttackEffect(this.GetRayPoint(collision));
            collision.GetComponent<enemy>().BeHurt(this.damage, this._ifCritical, true, true, 0, true, true, true);
            // Only the first unprotected hit sets the target; an existing target is kept.
            if (CaraMove.instance._targetEnemyGameObject == null)
            {
                CaraMove.instance._targetEnemyGameObject = collision.gameObject;
            }
            if (CaraMove.instance.RoleAble[0])
            {
                SetDamage(Instantiate(prefabOnTriggerEnter, collision.transform.position, transform.rotation));
            }
        }
    }
}
