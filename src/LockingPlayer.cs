/*
 * While a player-tagged collider is inside its trigger, repeatedly marks the player's position and
 * strikes it. After an initial delay, each cycle spawns a following area marker on the player,
 * waits 2 s and fixes the spot. It then shows a warning area there for castingDuration, plays an
 * effect for 3 s and rests for spacetime, for up to loop_times cycles. Leaving the trigger stops
 * the cycle and destroys the holder object that parents the warnings and effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LockingPlayer : MonoBehaviour
{
    Coroutine coroutine;
    GameObject layer;
    public GameObject[] effects;
    public GameObject[] areas;
    public float delay;
    public float spacetime = 5f;
    public float castingDuration = 3f;
    public int loop_times = 99;
    List<Vector3> vector3s;

    int counta, counta1;
   
    GameObject player;
    void StartCreat()
    {
        try
        {
            // Stopping first means re-entering restarts the cycle rather than running two loops.
            // On the first entry there is no coroutine yet, and the catch absorbs that.
            StopCoroutine(coroutine);
        }
        catch
        { }
        if (layer != null)
            Destroy(layer);
        layer = Instantiate(new GameObject(), transform);
        counta = counta1 = 0;
        coroutine = StartCoroutine(startcreat());

    }
    void StopCreat()
    {
        try
        {
            StopCoroutine(coroutine);
        }
        catch
        { }
        if (layer != null)
            Destroy(layer);

    }
    IEnumerator startcreat()
    {
        yield return new WaitForSeconds(delay);
        while (counta < loop_times)
        {
            counta++;
            // The following marker is not parented to layer, so StopCreat does not remove it.
            Instantiate(areas[0], player.transform.position, Quaternion.Euler(Vector3.zero)).GetComponent<Follow>()._gameobjectBornThis = player;
            yield return new WaitForSeconds(2f);
            // The strike spot is taken 2 s after the marker, so a player who moves on escapes it.
            // With the defaults, one cycle takes 2 + 3 + 5 = 10 s.
            Vector3 vector = player.transform.position;
            //更改攻击区域的样式
            Destroy(Instantiate(areas[1], vector, Quaternion.Euler(Vector3.zero), layer.transform), castingDuration);
            yield return new WaitForSeconds(castingDuration);
            //更改攻击效果的样式
            Destroy(Instantiate(effects[0], vector, Quaternion.Euler(Vector3.zero), layer.transform), 3);
            yield return new WaitForSeconds(spacetime);
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            player = collision.gameObject;
            StartCreat();
            }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {

            StopCreat();

            }
    }


}
