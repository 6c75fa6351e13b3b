/*
 * Runs a repeating per-frame timer that switches a 2D collider off for one frame each time the
 * timer reaches coundDown. While the timer is still under 0.05 s, the collider is switched back on
 * and the particles are played. The timer starts equal to coundDown, so the very first frame takes
 * the switch-off branch. It can optionally stop after a set number of cycles.
 */
using UnityEngine;

public class AreaCoundDownDeltaTime : MonoBehaviour
{
    public float coundDown;
    public CircleCollider2D CircleCollider2D;
    public Collider2D Collider2D;
    public int limitTimes = 99;
    /// <summary>
    /// Cycles counted so far. It only grows when limitTimes is below 99, so the default of 99 never
    /// ends the cycling.
    /// </summary>
    private int limitTimes_counta = 0;
    private bool _ableCound = true;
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
                        // Tries the circle collider first and falls back to the general Collider2D
                        // when that access throws. If both throw, the outer catch skips the reset
                        // and the count, so the branch runs again next frame.
                        this.CircleCollider2D.enabled = false;
                    }
                    catch
                    {
                        this.Collider2D.enabled = false;
                    }
                    this.i = 0;

                    if (this.limitTimes < 99)
                    {
                        this.limitTimes_counta += 1;
                    }
                    // With limitTimes 3, the third switch-off stops the timer for good and leaves
                    // the collider disabled.
                    if (this.limitTimes_counta >= this.limitTimes)
                    {
                        this._ableCound = false;
                    }
                }
                catch { }

            }
            else
            {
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
                    try
                    {
                        this.ParticleSystem.Play();
                    }
                    catch
                    {

                    }
                    this.i += Time.deltaTime;
                }
                else
                {
                    this.i += Time.deltaTime;
                }

            }

        }

    }
}
