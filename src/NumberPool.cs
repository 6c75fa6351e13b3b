/*
 * Keeps a fixed pool of instances made once in Awake under this object and reuses them in rotation
 * instead of creating and destroying them. Type picks which component list is built alongside the
 * object list: Text for Number, Ghost for Ghosts, none for Effects. Numbers, buff text and ghosts
 * step the shared _number index forward, while attack effects and audio step it backward. Both
 * directions wrap within 0.._amount-1. instanself optionally publishes the pool in one of the
 * static fields so other code can reach it. _amount must be above zero before any setter runs.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class NumberPool : MonoBehaviour
{
    public enum Type
    {
        Number,
        Effects,
        Ghosts,
    };
    public Type type;

    public  enum instan
    {
        none,
        BeHurtEffect,
        BeHurtEffect3,
        BeHurtEffect_transf,
        BeHurtEffect_kuri,
        ghost,
        ghost1,
        beProtectedBeHurtEffect,
    }
    public instan instanself;

    /// <summary>
    /// Filled by InstantieSelf in Awake; if two pools choose the same slot, the later Awake wins.
    /// </summary>
    public static NumberPool BeHurtEffect;
    public static NumberPool BeHurtEffect_3;
    public static NumberPool BeHurtEffect_transf;
    public static NumberPool BeHurtEffect_kuri;
    public static NumberPool ghost;
    public static NumberPool ghost1;
    public static NumberPool beProtectedBeHurtEffect;

    /// <summary>
    /// 单个effect，如果_effectPrefabs有值将使用_effectPrefabs
    /// </summary>
    public GameObject _effectPrefab;
    /// <summary>
    /// 多个effect，可随机
    /// </summary>
    public GameObject[] _effectPrefabs;
    public int _amount;
    /// <summary>
    /// Count of _effectPrefabs, used as the upper bound for the random pick; stays 0 when that
    /// array is null.
    /// </summary>
    private int _amouts;
    protected List<GameObject> _prefabs;
    protected List<UnityEngine.UI.Text> _prefabs_text;
    protected List<Ghost> _prefabs_ghost;


    public bool _rotate = false;
    /// <summary>
    /// Last fly type handed out; starts at 0 so the first call returns 1.
    /// </summary>
    private int _i = 0;

    /// <summary>
    /// Next pool slot to use, shared by all setters whichever direction they step.
    /// </summary>
    protected int _number;//随机数

    private System.Random rand;

    /// <summary>
    /// 实现对于静态变量的初始化
    /// </summary>
    void InstantieSelf()
    {
        switch (instanself)
        {
            case instan.none: break;
            case instan.BeHurtEffect: BeHurtEffect = this; break;
            case instan.BeHurtEffect3: BeHurtEffect_3 = this; break;
            case instan.BeHurtEffect_transf: BeHurtEffect_transf = this; break;
            case instan.BeHurtEffect_kuri: BeHurtEffect_kuri = this; break;
            case instan.ghost: ghost = this; break;
            case instan.ghost1: ghost1 = this; break;
            case instan.beProtectedBeHurtEffect: beProtectedBeHurtEffect = this; break;
        }
    }

    void Awake()
    {
        rand = new System.Random();
        _number = 0;
        _prefabs = new List<GameObject>();
        switch (type)
        {
            case Type.Number: _prefabs_text = new List<UnityEngine.UI.Text>(); break;
            case Type.Ghosts: _prefabs_ghost = new List<Ghost>(); break;
        }
        try
        {
            // The catch covers a null array, leaving _amouts at 0.
            _amouts = _effectPrefabs.Length;
        }
        catch { }
        LoadPrefabs();
        InstantieSelf();
    }
    /// <summary>
    /// 加载所用的预制体，一次性加载，删除时非删除只是失效，需要时激活的方式
    /// </summary>
    protected void LoadPrefabs()
    {
        if (!_rotate)
        {
            for (int i = 0; i < _amount; i++)
            {
                try//当effect是单个，先使用单个的
                {
                    // Instantiate throws when _effectPrefab is unset, which sends control to the
                    // random pick from _effectPrefabs.
                    _prefabs.Add(Instantiate(_effectPrefab, transform));
                }
                catch
                {
                    _prefabs.Add(Instantiate(_effectPrefabs[CaraMove.rand.Next(_amouts)], transform));
                }
                try
                {
                    _prefabs[i].GetComponent<shake>().FlyType = GetFlyType();
                }
                catch 
                {

                }
            }
        }
        else
        {
            for (int i = 0; i < _amount; i++)
            {
                // Each instance gets a random z rotation of 1 to 179 degrees, since the upper
                // bound of Next is exclusive; this branch uses only _effectPrefab.
                _prefabs.Add(Instantiate(_effectPrefab, transform.position, Quaternion.Euler(0,0, rand.Next(1,180)),transform));

            }
        }
        // The component lists are built in the same order as _prefabs, so slot i refers to the
        // same instance in both, which the setters depend on.
        switch (type)
        {
            case Type.Number:
                {
                    foreach (var item in _prefabs)
                    {
                        try
                        {
                            _prefabs_text.Add(item.GetComponent<UnityEngine.UI.Text>());
                        }
                        catch { }
                    }
                    break;
                }
            case Type.Ghosts:
                {
                    foreach (var item in _prefabs)
                    {
                        try
                        {
                            _prefabs_ghost.Add(item.GetComponent<Ghost>());
                        }
                        catch { }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// 获取TextMesh的脚本类型，使其后出现的文字是从左飞到右飞
    /// </summary>
    /// <returns></returns>
    int GetFlyType()
    {

        // Cycles 1 to 8 and back: successive calls give 1, 2, …, 8, 1, 2.
        if (_i == 8)
        {
            _i = 1;
        }
        else
        {
            _i++;
        }
        return _i;
    }

    /// <summary>
    /// Uses the given slot and leaves _number unchanged, so it does not disturb the rotation.
    /// </summary>
    public void SetNumberActive(Vector3 vector, int damage, int number)
    {
        _prefabs[number].transform.position = vector;

        _prefabs[number].gameObject.SetActive(true);

        // Positive damage shows with a minus sign and negative as healing with a plus: 15 gives
        // "-15", -7 gives "+7", 0 gives "0".
        if (damage>0)
        {
            _prefabs_text[number].text = "-" + Mathf.Abs(damage);
        }
       else if (damage<0)
        {
            _prefabs_text[number].text = "+" + Mathf.Abs(damage);
        }
        else
        {
            _prefabs_text[number].text = damage.ToString();
        }
    }
    public void SetNumberActive(Vector3 vector, int damage)
    {
        _prefabs[_number].transform.position = vector;
    
        _prefabs[_number].gameObject.SetActive(true);

        if (damage > 0)
        {
            _prefabs_text[_number].text = "-" + Mathf.Abs(damage);
        }
        else if (damage < 0)
        {
            _prefabs_text[_number].text = "+" + Mathf.Abs(damage);
        }
        else
        {
            _prefabs_text[_number].text = damage.ToString();
        }
        // With _amount 5, slots go 0,1,2,3,4,0, so the sixth call reuses the first instance.
        if (_number == _amount - 1)
        {
            _number = 0;
        }
        else
        {
            _number++;
        }
    }

    public void SetBuffActive(Vector3 vector,string text)
    {
        _prefabs[_number].transform.position = vector;

        _prefabs[_number].gameObject.SetActive(true);

        _prefabs_text[_number].text = text;
       
        if (_number == _amount - 1)
        {
            _number = 0;
        }
        else
        {
            _number++;
        }
    }

    /// <summary>
    /// Unlike the text setters, this does not activate the object itself.
    /// </summary>
    public void SetGhost(Vector3 vector3, Quaternion rotation, Sprite sprite)
    {
        _prefabs[_number].transform.position = vector3;

        _prefabs[_number].transform.rotation = rotation;

        _prefabs_ghost[_number].SetGhosts( sprite);

        if (_number == _amount - 1)
        {
            _number = 0;
        }
        else
        {
            _number++;
        }
    }

    public void SetAttackEffect(Vector3 vector)
    {
        _prefabs[_number].transform.position = vector;

        _prefabs[_number].GetComponent<ParticleSystem>().Play();

        // Walks the index downward: from 0 it jumps to _amount-1, so with 5 slots the order is
        // 0,4,3,2,1,0.
        if (_number == 0)
        {
            _number = _amount - 1;
        }
        else
        {
            _number--;
        }
    }

    public void SetAttackEffectForward(Vector3 vector,Vector3 start)
    {
        _prefabs[_number].transform.position = vector;

        // Points the effect's up axis from start toward the hit position.
        _prefabs[_number].transform.up = _prefabs[_number].transform.position - start;

        _prefabs[_number].GetComponent<ParticleSystem>().Play();

        if (_number == 0)
        {
            _number = _amount - 1;
        }
        else
        {
            _number--;
        }
    }

    public void SetAudio()
    {
        _prefabs[_number].GetComponent<AudioSource>().Play();

        if (_number == 0)
        {
            _number = _amount - 1;
        }
        else
        {
            _number--;
        }
    }
}
