/*
 * Holds two attack effects that leave follow-up objects. special11AttackFeect spawns a prefab
 * where it is destroyed and hands it its own damage and critical flag. special12AreaReset hits the
 * enemies it touches. It removes any earlier child of the same kind on that enemy and attaches a
 * fresh copy of GameObject, configured according to childrenType.
 */
using UnityEngine;


///<summary>
///无敌态范围伤害
///</summary>
public class special11AttackFeect : attackEffect
{
    public GameObject _prefabAfterDestory;
    /// <summary>
    /// Copies damage and the critical flag so the spawned effect hits as hard as this one.
    /// </summary>
    void SetDamage(attackEffect gameObject)
    {
        gameObject.damage = damage;
        gameObject._ifCritical = _ifCritical;
    }
    /// <summary>
    /// Runs whenever this object is destroyed, so the follow-up prefab appears at its last position
    /// and rotation.
    /// </summary>
    private void OnDestroy()
    {
        GameObject game=Instantiate(_prefabAfterDestory, transform.position, transform.rotation);
        SetDamage(game.GetComponent<attackEffect>());
    }

}

///<summary>
///地震范围内重置自身位置  动态物体在包裹中实例化，静态则放在父物体下
///</summary>
public class special12AreaReset : attackEffect
{
    public bool _able_Musoutensei = false;
    /// <summary>
    /// Parented to each enemy hit; the component it needs depends on childrenType.
    /// </summary>
    public GameObject GameObject;//摆放后待替换的物体
    /// <summary>
    /// Order matters: SetDamage and Hurt switch on the numeric value 0 to 2, and each case matches
    /// the tag of the same name.
    /// </summary>
    public enum ChildrenType { Damage_Player, Dot_Player, Musoutensei }
    public ChildrenType childrenType = ChildrenType.Damage_Player;
    private void Start()
    {
        // Invoke calls the method by name, so the string must match that name exactly.
        Invoke("SetVisiable", _delayTime);//此处延迟是为了判断区域是否能摆放
    }
    void SetDamage(GameObject gameObject)
    {
        // A missing component throws and the error is swallowed, leaving the spawned object
        // unconfigured.
        switch ((int)childrenType)
        {
            case 0:
                {
                    try
                    {
                        gameObject.GetComponent<attackEffect>().damage = damage;
                        gameObject.GetComponent<attackEffect>()._ifCritical = _ifCritical;
                    }
                    catch { }
                    break;
                }
            case 1:
                {
                    try
                    {
                        gameObject.GetComponent<damageing>()._ifCritical = _ifCritical;
                        // The damage-over-time child gets 3/20 of this hit with integer division;
                        // 200 damage gives 30.
                        gameObject.GetComponent<damageing>().Start(damage * 3 / 20);
                    }
                    catch { }
                    break;
                }
            case 2:
                {
                    try
                    {
                        gameObject.GetComponent<CountaOnTrigger>()._able_Musoutensei = _able_Musoutensei;
                    }
                    catch { }
                    break;
                }
        }
    }

    void Hurt(Collider2D collision)
    {
        //未防护时
        if (!collision.GetComponent<enemy>().beProtected)
        {
            // Existing children with the matching tag are destroyed through DestoryThis before the
            // new one is attached, so the new child takes the place of the old ones.
            try
            {
                int child = (int)childrenType;
                switch (child)
                {
                    case 0:
                        {
                            foreach (Transform item in collision.transform)
                            {
                                if (item.gameObject.CompareTag("Damage_Player"))
                                {
                                    item.GetComponent<DestoryThis>().Destroy();
                                }
                            }
                            break;
                        }
                    case 1:
                        {
                            foreach (Transform item in collision.transform)
                            {
                                if (item.gameObject.CompareTag("Dot_Player"))
                                {
                                    item.GetComponent<DestoryThis>().Destroy();
                                }
                            }
                            break;
                        }
                    case 2:
                        {
                            foreach (Transform item in collision.transform)
                            {
                                if (item.gameObject.CompareTag("Musoutensei"))
                                {
                                    item.GetComponent<DestoryThis>().Destroy();
                                }
                            }
                            break;
                        }
                }

            }
            catch { Debug.Log("not have any children"); }

            SetDamageEffect(_effectType, collision, false);
            collision.GetComponent<enemy>().BeHurt(damage, _ifCritical, true, true, damageplus, true, _scDamage, true);
            NumberPool.BeHurtEffect.SetAttackEffect(GetRayPoint(collision));
            // The new child is parented to the enemy so it follows it.
            GameObject game = Instantiate(GameObject, collision.transform);
            SetDamage(game);
        }
        //防护时
        else
        {
            // Protected enemies take no damage; only a hit effect from the object named
            // beProtectedBeHurtEffect is shown.
            GameObject.Find("beProtectedBeHurtEffect").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));
        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Acts only when this object's own tag is Damage_Player or Musoutensei, and only against
        // Crew, Boss, Egg and Exploder; any other pairing does nothing.
        switch (tag)
        {
            case "Damage_Player":
                {
                    switch (collision.tag)
                    {
                        case "Crew":
                        case "Boss":
                        case "Egg":
                        case "Exploder":
                            Hurt(collision);
                            break;
                        default:
                            break;
                    }
                    break;
                }
            case "Musoutensei":
                {
                    switch (collision.tag)
                    {
                        case "Crew":
                        case "Boss":
                        case "Egg":
                        case "Exploder":
                            Hurt(collision);
                            break;
                        default:
                            break;
                    }

                    break;
                }
        }
    }
}
