/*
 * Coordinates a group of Ice tiles. At Start it gives each tile a reference to itself. Rset,
 * called by tiles or by IceReset, plays two feedback effects, moves the player to this object's
 * position, resets the ski ramp and restores every tile after 0.05 s. A player-tagged collider
 * entering or leaving its trigger toggles a particle object and CaraMove's LockAction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IceControle : MonoBehaviour
{
    GameObject player;
    public Ice[] ices;
    public Ski ski;
    public GameObject particle;
    // Start is called before the first frame update
    void Start()
    {
        Reset();
        // The player reference comes from the CaraMove singleton here, so Rset only works after
        // Start has run.
        player = CaraMove.instance.player;
    }
    void Reset()
    {
        foreach (var v in ices)
        {
            //给每一方块添加控制器
            v.iceControle = this;
        }

    }

    /// <summary>
    /// 对整个区域的方块进行重置，并且将玩家传送到石头方块附近
    /// </summary>
    public void Rset()
    {
        // Each feedback effect instance is destroyed after 5 s, one at the player's old spot and
        // one at the destination.
        Destroy(Instantiate(Preload_AttackEffectFeedBack.instance.GetFeedBack(10), player.transform.position, Quaternion.Euler(Vector3.zero)), 5f);
        player.transform.position = transform.position;
        Destroy(Instantiate(Preload_AttackEffectFeedBack.instance.GetFeedBack(11), transform.position, Quaternion.Euler(Vector3.zero)), 5f);
        //对滑雪跳板的进行重置
        ski.Reset();
        StartCoroutine(wait());

    }
    /// <summary>
    /// 延时，用与解决滑雪的BUG
    /// </summary>
    /// <returns></returns>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.05f);
        foreach (var v in ices)
        {
            v.Reset();
        }

    }
    /// <summary>
    /// 玩家进入禁锢时，锁住玩家，禁止玩家攻击
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Any of these three tags counts as the player, both here and on exit.
        if (collision.CompareTag("Player")||collision.CompareTag("Finish")||collision.CompareTag("Desapair"))
        {
            particle.SetActive(true);
            CaraMove.instance.LockAction = true;
        }
    }
    /// <summary>
    /// 玩家离开禁锢时，解开玩家锁
    /// </summary>
    /// <param name="collision"></param>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            particle.SetActive(false);
            CaraMove.instance.LockAction = false;
        }
    }
}
