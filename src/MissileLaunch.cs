/*
 * Spawns projectile prefabs at this object's position and copies its damage settings onto them.
 * TurnAround points the up axis away from a target, so firing at a 180 degree offset sends the
 * missile toward it. Update fires repeatedly while ableAutoFire is set, at most once per
 * _autoFireCD. The fire coroutine waits that long, shoots once at CaraMove's current target and
 * then removes the launcher.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MissileLaunch : MonoBehaviour
{

    [Header("AutoLaunch")]
    public bool _autoLaunch;
    [Space]
    public int damage ;
    [Space]
    public int _bearRole;
    public bool _ifCritical;
    public bool _ifBeatBack;
    public bool _ifBeatFly;
    public GameObject _prefab;

    public GameObject TargetObj;
    public GameObject[] _prefabs;
    public float _angleDelta;
    private bool ableFire = true;

    private bool ableAutoFire = false;
    public float _autoFireCD = 1;

    /// <summary>
    /// _bearRole comes from the field, not a parameter, and is copied only when above zero;
    /// otherwise the prefab keeps its own value.
    /// </summary>
    private void SetDamage(GameObject gameObject,int damage,bool _ifCritical,bool _ifBeatBack,bool _ifBeatFly)
    {
        attackEffect attackEffect = gameObject.GetComponent<attackEffect>();
        attackEffect.damage = damage;
        attackEffect._ifCritical = _ifCritical;
        attackEffect._ifBeatBack = _ifBeatBack;
        attackEffect._ifBeatFly = _ifBeatFly;

        if(_bearRole > 0)
        {
            attackEffect._bearRole = _bearRole;
        }
    }
    void Start()
    {
        
        if (_autoLaunch)
        {
            CreatMissile();
        }
    }
    void Update()
    {
        CreatAutoFire();
    }
    public void CreatMissile(float angle)
    {
        GameObject item = GameObject.Instantiate(_prefab, transform.position, Quaternion.Euler(0, 0, transform.eulerAngles.z + angle));
        SetDamage(item,damage,_ifCritical,_ifBeatBack,_ifBeatFly);
    }
    public void CreatMissile(float angle,int number)
    {
        GameObject item = GameObject.Instantiate(_prefabs[number], transform.position, Quaternion.Euler(0, 0, transform.eulerAngles.z + angle));
        SetDamage(item, damage, _ifCritical, _ifBeatBack, _ifBeatFly);
    }
    /// <summary>
    /// Uses the launcher's own rotation and does not call SetDamage, so the spawned object keeps
    /// the values set on its prefab.
    /// </summary>
    public void CreatMissile()
    {
        GameObject item = GameObject.Instantiate(_prefab, transform.position, transform.rotation);
    }
    public void CreatMissile(int amount)
    {
        StartCoroutine(missiles(amount));
    }

    IEnumerator missiles(int amount)
    {

        float _angle = 0;
        for (int i = 0; i < amount; i++)
        {
            _angle = ChangeAngle(_angle, i);
            Debug.Log(_angle);
            CreatMissile(_angle);
        }
        yield break;
    }
    /// <summary>
    /// Alternates sides with a growing step. With _angleDelta 10 the loop in missiles gives 0, 10,
    /// -10, 20, -20: at i=0 nothing changes, then a positive angle moves down by 10*i and a zero or
    /// negative one moves up.
    /// </summary>
    private float ChangeAngle(float angle, int i)
    {
        if(angle > 0)
        {
            angle -= (_angleDelta * i);
        }
        else
        {
            angle += (_angleDelta * i);
        }
        return angle;
    }


    private void TurnAround(GameObject targetObject)
    {
        try
        {
            // Any exception, such as one from a missing target, is swallowed and the rotation is
            // left unchanged.
            transform.up = (-targetObject.transform.position + transform.position);
        }
        catch{ }

    }

    public void AutoFire(GameObject target, bool onOff = true)
    {
        TargetObj = target;
        StartCoroutine(fire());

    }

    public void StartFire()
    {
        StartCoroutine(fire());
    }
    public void AutoFire(bool onOff = true)
    {
        ableAutoFire = onOff;
    }


    public void AutoFire(GameObject target)
    {
        TurnAround(target);
        CreatMissile(180f);
        GetComponent<DestoryThis>().Destroy();
    }


    private void AutoFire()
    {
        TurnAround(TargetObj);
        CreatMissile(180f);
    }

    /// <summary>
    /// StopFire runs to its first yield when started, so ableFire is already false before AutoFire
    /// shoots, allowing one shot per _autoFireCD.
    /// </summary>
    void CreatAutoFire()
    {
        if(ableAutoFire && ableFire)
        {
            StartCoroutine(StopFire());
            AutoFire();
        }

    }
    private IEnumerator StopFire()
    {
        ableFire = false;
        yield return new WaitForSeconds(_autoFireCD);
        ableFire = true;
    }

    IEnumerator fire()
    {
        yield return new WaitForSeconds(_autoFireCD);

        // With no target, a search prefab at the player is given this launcher and removed after
        // 0.05 s, and the launcher is destroyed 0.1 s later. Otherwise C# picks the one-parameter
        // AutoFire overload, which aims, fires and destroys the launcher.
        if (CaraMove.instance._targetEnemyGameObject == null)
        {
            GameObject item = GameObject.Instantiate(_prefabs[0], CaraMove.instance.player.transform.position, Quaternion.Euler(Vector3.zero));
            item.GetComponent<SearchEnemy_butterfly>().butterfly = this;
            Destroy(item, 0.05f);
            yield return new WaitForSeconds(0.1f);
            GetComponent<DestoryThis>().Destroy();
        }
        else
            AutoFire(CaraMove.instance._targetEnemyGameObject);

    }

}
