/*
 * Runs a charge gauge on a UI Slider for the enemy two levels up the hierarchy, with which it
 * registers itself in Awake. Change adds hits and restarts a decay timer. Once the gauge reaches
 * its maximum, charging stops, the enemy's DamagePlus is switched on, and the gauge drains at a
 * fixed rate until empty, when DamagePlus_stop is called and the bar hides. Partial charge drains
 * by itself after a grace period.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class damageplusBar : MonoBehaviour
{
    private enemy enemy;
    #region 攻击力加成条

    private int _gaugeNow;
    public UnityEngine.UI.Slider Slider;
    public ParticleSystem[] particles;
    public UnityEngine.UI.Image image_fill;
    public GameObject[] effect;
    public int count;
    public Material[] materials;
    public ParticleSystem[] ParticleSystems;
    private AudioSource _audio;
    float t = 0;
    int t2 = 0;
    bool ablecound = false;
    int _gauge = 3767;
    bool anblecharge = true;
    /// <summary>
    /// per is the amount drained each 0.1 s tick while boosted, and also the level at or below
    /// which the gauge counts as empty.
    /// </summary>
    int per = 17;
    private ParticleSystem particle;
    private void Awake()
    {
        enemy = transform.parent.parent.GetComponent<enemy>();
        enemy._damageplusBar = this;
        enemy.damageplusBar = gameObject;
        Slider = GetComponent<UnityEngine.UI.Slider>();
        ResetColor();
    }
    // Start is called before the first frame update
    void Start()
    {
        Slider.value = _gaugeNow = 0;
        Slider.maxValue = _gauge;
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        CoundDown1();
    }
    void SetGaugue()
    {
        // count rises before the switch, so starting from 0 the first call picks 7534, the second
        // 10040, and the fourth and later 15070; case 0 matches only when count starts at -1.
        count++;
        switch (count)
        {
            case 0:
                _gauge = 5020;
                break;
            case 1:
                _gauge = 7534;
                break;
            case 2:
                _gauge = 10040;
                break;
            case 3:
                _gauge = 12560;
                break;
            default:
                _gauge = 15070;
                break;
        }
        Slider.maxValue = _gauge;
    }
    public void Change(int plus)
    {
        if (anblecharge)
        {
            // A plus of 999 or more adds nothing and only restarts the decay grace period. Smaller
            // values are scaled by 100, so Change(5) adds 500.
            if (plus >= 999)
            {
                t = 0;
                t2 = 0;
                ablecound = true;
                return;
            }
            plus *= 100;
            particles[0].Play();
            particles[1].Stop();
            particles[2].Play();
            // Reaching or passing the maximum clamps the gauge to it and hands over to CoundDown;
            // ablecound is cleared so the slow decay does not run alongside the drain.
            if (_gaugeNow + plus >= _gauge)
            {
                anblecharge = false;
                ablecound = false;
                t = 0;
                t2 = 0;
                Slider.value = _gaugeNow = _gauge;
                StartCoroutine(CoundDown());
            }
            else
            {
                t = 0;
                t2 = 0;
                Slider.value = _gaugeNow += plus;
                ablecound = true;
            }
        }
    }
    IEnumerator CoundDown()
    {
        enemy.StopShield();
        yield return new WaitForSeconds(0.25f);
        image_fill.material = materials[1];
        particles[0].Stop();
        particles[1].Play();
        Instantiate(effect[0], enemy.transform.position, Quaternion.Euler(Vector3.zero));
        try
        {
            // _audio starts unset, so the first play lands in catch, which fetches the AudioSource
            // and keeps it.
            _audio.Play();
        }
        catch
        {
            _audio = GetComponent<AudioSource>();
            _audio.Play();
        }


        enemy.DamagePlus(count);
        particle.Play();
        GameControle.instance.Stop(0.1f);
        // Drains per every 0.1 s; from the starting maximum of 3767, that is 222 ticks, about 22 s
        // of boost.
        while (_gaugeNow > 0)
        {
            yield return new WaitForSeconds(0.1f);
            if (_gaugeNow <= per)
            {
                Slider.value = _gaugeNow = 0;
            }
            else
                Slider.value = _gaugeNow -= per;
        }
        Instantiate(effect[3], enemy.transform.position, Quaternion.Euler(Vector3.zero));
        enemy.DamagePlus_stop();
        particle.Stop();
        anblecharge = true;
        image_fill.material = materials[0];
        this.gameObject.SetActive(false);
    }
    void CoundDown1()
    {
        if (ablecound)
        {
            // A tick comes about every 0.1 s, and t resets to 0, dropping any overshoot. Ticks
            // with t2 up to 50 drain nothing, giving about 5 s of grace, ticks 51 to 100 drain 40,
            // and later ticks drain 200. Change resets t2, so each hit restarts the grace period.
            if (t >= 0.1f)
            {
                t = 0;
                if (t2 > 100)
                {
                    if (_gaugeNow <= per)
                    {
                        Slider.value = _gaugeNow = 0;
                        ablecound = false;
                        t = 0;
                        t2 = 0;
                        this.gameObject.SetActive(false);
                    }
                    else
                        Slider.value = _gaugeNow -= 200;
                }
                else if (t2 > 50)
                {
                    if (_gaugeNow <= per)
                    {
                        Slider.value = _gaugeNow = 0;
                        ablecound = false;
                        t = 0;
                        t2 = 0;
                        this.gameObject.SetActive(false);
                    }
                    else
                        Slider.value = _gaugeNow -= 40;
                }
                t2++;
            }
            t += Time.deltaTime;
        }
    }

    private void ResetColor()
    {
        foreach (var item in particles)
        {
            item.Stop();
        }
        Slider.value = _gaugeNow = 0;
        Slider.maxValue = _gauge;
        ResetPartical();
    }

    private void ResetPartical()
    {
        GameObject effectGameobject = Instantiate(effect[1], transform.parent.parent);
        ParticleSystem particleSystem = effectGameobject.GetComponent<ParticleSystem>();
        ParticleSystem.ShapeModule particleShape = particleSystem.shape;
        try
        {
            // Uses the circle radius when the enemy has a CircleCollider2D; otherwise the missing
            // component throws, and half the BoxCollider2D width is used.
            particleShape.radius = effectGameobject.transform.parent.GetComponent<CircleCollider2D>().radius;
        }
        catch
        {
            particleShape.radius = effectGameobject.transform.parent.GetComponent<BoxCollider2D>().size.x / 2;

        }
        particle = particleSystem;
        particle.Stop();
    }
    #endregion
}
