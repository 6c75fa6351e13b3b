/*
 * Pulses a 2D trigger collider on a per-frame timer and counts entries by objects tagged Egg,
 * Crew, Boss, Exploder or Others. The timer starts at coundDown, so the collider goes off on the
 * first frame and back on the next. After that it stays on for about coundDown seconds and goes
 * off for a single frame. Once the entry count reaches limitTimes, the area shuts down: collider
 * off, timer halted, particles stopped, destoryThing removed at once, and this object removed
 * after destroyTime seconds.
 */
using UnityEngine;

public class AreaCoundDownLimit : MonoBehaviour
{
    public float coundDown;
    public int limitTimes = 99;
    /// <summary>
    /// Counted on every tagged entry with no special value, so the default of 99 means the 99th
    /// entry ends the area.
    /// </summary>
    private int limitTimes_counta = 0;
    private bool _ableCound = true;
    public float destroyTime = 2f;
    public GameObject destoryThing;
    public CircleCollider2D CircleCollider2D;
    public Collider2D Collider2D;
    public ParticleSystem ParticleSystem;
    public float i;
    void Start()
    {
        this.i = this.coundDown;

    }

    // Update is called once per frame
    void Update()
    {
        CoundDown();
    }

    void CoundDown()
    {
        if (this._ableCound)
        {
            if (this.i >= this.coundDown)
            {
                try
                {
                    try
                    {
                        this.CircleCollider2D.enabled = false;
                    }
                    catch
                    {
                        this.Collider2D.enabled = false;
                    }
                    this.i = 0;
                }
                catch { }

            }
            else
            {
                // For the first 0.05 s after a reset the collider is re-enabled on every frame,
                // which may be more than one frame.
                if (this.i < 0.05f)
                {
                    try
                    {
                        try
                        {
                            this.CircleCollider2D.enabled = true;
                        }
                        catch
                        {
                            this.Collider2D.enabled = true;
                        }
                    }
                    catch { }
                    this.i += Time.deltaTime;
                }
                else
                {
                    this.i += Time.deltaTime;
                }

            }

        }

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Egg")||collision.CompareTag("Crew")||collision.CompareTag("Boss")||collision.CompareTag("Exploder")||collision.CompareTag("Others"))
        {
            this.limitTimes_counta += 1;
            if (this.limitTimes_counta >= this.limitTimes)
            {
                try
                {
                    this.CircleCollider2D.enabled = false;
                }
                catch
                {
                    this.Collider2D.enabled = false;
                }
                this._ableCound = false;
                this.ParticleSystem.Stop();
                Destroy(destoryThing);
                Destroy(this.gameObject, this.destroyTime);
            }
        }
    }

}
