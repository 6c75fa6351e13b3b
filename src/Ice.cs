/*
 * One tile in an IceControle area. Any collider leaving its trigger breaks it, hiding the cube and
 * playing particles, and touching a broken tile makes the controller reset the whole area.
 * IceControle fills in the controller reference at Start.
 */
using UnityEngine;
public class Ice : MonoBehaviour
{
    public IceControle iceControle;
    public GameObject cube;
    public ParticleSystem particle;
    bool broken=false;
    /// <summary>
    /// 表示该方块以及断裂
    /// </summary>
    void Break()
    {
        broken = true;
        cube.SetActive(false);
        particle.Play();
    }
    /// <summary>
    /// Ice块进行重置函数
    /// </summary>
    public void Reset()
    {
        broken = false;
        cube.SetActive(true);
    }
    /// <summary>
    /// 表示在该块已断裂时接触玩家，对该区域进行重置
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (broken)
        {
            iceControle.Rset();
        }
    }
    /// <summary>
    /// 表示玩家离开该块，该块消失
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerExit2D(Collider2D collision)
    {
        // There is no tag check, so any collider leaving the trigger breaks the tile.
        Break();
    }
}
