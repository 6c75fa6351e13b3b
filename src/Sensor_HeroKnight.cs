/*
 * Ground check: counts the 2D trigger colliders currently overlapping. It reports contact only
 * when at least one overlaps and no disable timer is running.
 */
using UnityEngine;
/// <summary>
/// 角色碰地检测
/// </summary>
public class Sensor_HeroKnight : MonoBehaviour
{
    private int m_ColCount = 0;

    private float m_DisableTimer;

    private void OnEnable()
    {
        // The count restarts at zero whenever the component is enabled.
        m_ColCount = 0;
    }

    public bool State()
    {
        // Disable(duration) forces false for that many seconds, counted down in Update.
        if (m_DisableTimer > 0.0f)
            return false;
        return m_ColCount > 0;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        m_ColCount++;
    }

    void OnTriggerExit2D(Collider2D other)
    {
        m_ColCount--;
    }

    void Update()
    {
        m_DisableTimer -= Time.deltaTime;
    }

    public void Disable(float duration)
    {
        m_DisableTimer = duration;
    }
}
