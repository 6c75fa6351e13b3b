/*
 * Resets the linked ice area whenever any collider enters this trigger; there is no tag check.
 */
using UnityEngine;

public class IceReset : MonoBehaviour
{
    public IceControle iceControle;
    /// <summary>
    /// 当玩家接触到石头方块时，对该区域的方块进行重置
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        iceControle.Rset();
    }
}
