/*
 * Applies a periodic damage or heal to the parent object, which Awake stores as the target.
 * Ticking starts only after Start(int) is called. Each fixed step advances a counter, and when it
 * reaches CD, _damage goes to the target's BeHurt, chosen by this object's tag. A positive
 * destroyTime makes the effect expire. An sp3_2 effect on the object named "Boss" shows a boss
 * buff icon, which is removed on expiry.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class damageing : MonoBehaviour
{
    
    public int _damage;
    public float destroyTime;
    public bool _ifCritical;
    public float CD;

    public enum SkillType
    {
        sp3_2,
        healing
    }
    public SkillType _skillType = SkillType.healing;
    private GameObject who;

    private bool counddown;
    private float i;
    /// <summary>
    /// Adds i to the lifetime; a nonzero imitDuration caps it, e.g. 5 + 4 with cap 8 gives 8.
    /// </summary>
    public void AddDestroyTime(float i,float imitDuration = 0)
    {
        destroyTime += i;
        if (imitDuration != 0)
        {
            if(destroyTime > imitDuration)
            {
                destroyTime = imitDuration;
            }
        }
    }

    private bool destroyThis;
    private void Awake()
    {
        SetTarget();
        // Starting at CD makes the first tick fire on the first step after Start(int).
        i = CD;
    }
    private void Start()
    {
        if (_skillType == SkillType.sp3_2 && who.name == "Boss"){
            BuffStart(1, 0, 12, 10);
        }
    }
    void FixedUpdate()
    {
        CoundDown();
    }
    void SetTarget()
    {
        who = transform.parent.gameObject;
    }
    void CoundDown()
    {       
        if (counddown)
        {
            // destroyTime is the remaining lifetime, because each tick subtracts the elapsed
            // interval from it.
            if(i >= destroyTime && destroyThis)
            {
                Destroy();
            }
            // With CD 1 and destroyTime 3, the first tick leaves 2, and the next leaves 1.
            if (i >= CD)
            {
                destroyTime -= i;
                i = 0;
                Hurt(_damage);
            }
            else
            {
                i += Time.fixedDeltaTime;
            }
        }
    }
    void Hurt(int damage)
    {
        switch (tag)
        {
            case "Dot_Player":
                // A protected enemy takes no damage-over-time ticks.
                if (!who.GetComponent<enemy>().beProtected)
                {
                    who.GetComponent<enemy>().BeHurt(damage, _ifCritical, false, true, 0, true,false,true);
                    break;
                }
                break;
            case "Heal_Player":
                who.GetComponent<CaraMove>().BeHurt(damage, false, false, false, false, false,false,false);
                break;
            case "Heal_Enemy":
                who.GetComponent<enemy>().BeHurt(damage, false, true, true, 0, true, true,true);
                break;
        }
    }
    /// <summary>
    /// Overload called by other code, not by Unity; a destroyTime of zero or less never expires.
    /// </summary>
    public void Start(int damage)
    {
        _damage = damage;
        if(destroyTime > 0)
        {
            destroyThis = true;
        }
        counddown = true;
        Debug.Log(_damage);
    }

    void BuffStart(int type,int number,float duration,int image)
    {
        BuffsControle buffControler = GameObject.Find("Main Camera/CanvasCards/CanvasBuffs_Boss").GetComponent<BuffsControle>();
        // Any exception from the icon calls is ignored.
        try
        {
            buffControler.DeleteIcon(type, number);
        }
        catch { }

        try
        {
            if(type == 0&&number != 0)
            {
                buffControler.LevelUp(type, number, duration, image);
            }
            else
            {
                buffControler.CreatIcon(type, number, duration, image, gameObject);
            }
        }
        catch { }
    }
    public void Destroy()
    {
        if (_skillType == SkillType.sp3_2)
        {
            try
            {
                GameObject.Find("Main Camera/CanvasCards/CanvasBuffs_Boss").GetComponent<BuffsControle>().DeleteIcon(1, 0);
            }
            catch { }
        }
        // Passing a GameObject calls Object.Destroy, not this method.
        Destroy(this.gameObject);
    }
}
