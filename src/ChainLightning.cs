/*
 * Runs a chained lightning spell that hops from a start object across up to counta_limit nearby
 * targets. The trigger collider gathers tagged objects into a list until the limit is passed.
 * Setdamage stores the damage, critical flag and start object, then schedules Spell. The spell
 * coroutine first strikes the start object, then each gathered target in reverse order, every 0.2
 * s. Each strike moves one of the two points, spawns effect and audio copies that are destroyed
 * after 2 s, and calls BeHurt. When the chain ends the whole object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChainLightning : MonoBehaviour
{
    public GameObject[] points;
    public GameObject effect,_audio;
    private CircleCollider2D circleCollider2D;
    private bool once;
    public int counta_limit = 4;
    /// <summary>
    /// Holds target GameObjects in the order they entered the trigger; the spell walks it from last
    /// to first.
    /// </summary>
    private List<GameObject> vector3s;
    private int counta, damage;
    private bool ifcritical;
    GameObject game;
    private void Awake()
    {
        vector3s = new List<GameObject>();
        circleCollider2D=GetComponent<CircleCollider2D>();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Boss") || collision.CompareTag("Crew") || collision.CompareTag("Egg") || collision.CompareTag("Others")||collision.CompareTag("Exploder"))
        {
            // counta counts every qualifying entry, including those over the limit. With the limit
            // at 4, the first four are stored and the fifth disables the collider without being
            // stored.
            counta++;
            if (counta <= counta_limit)
            {
                vector3s.Add(collision.gameObject);
            }
            else
                circleCollider2D.enabled = false;
        }
    }
    public void Setdamage(int _damage, bool _ifcritical, GameObject start)
    {
        damage = _damage;
        ifcritical = _ifcritical;
        game = start;
        // The 0.25 s delay lets trigger entries build up before spell reads the list.
        Invoke("Spell", 0.25f);
    }
    private void Spell()
    {
        StartCoroutine(spell());
    }
    private IEnumerator spell()
    {
        if (vector3s.Count > 0)
        {
            // Turning off the collider stops the list from changing while the chain runs.
            circleCollider2D.enabled = false;
            try
            {
                // 放置點設置
                points[1].transform.position = game.transform.position;
                // points[1] marks the start object and points[0] the player, so the first strike
                // spans from the player to the start.
                points[0].transform.position = CaraMove.instance.player.transform.position;
                // 特效、音效設置
                Destroy(Instantiate(effect, points[1].transform.position, transform.rotation), 2.0f);
                Destroy(Instantiate(_audio, points[1].transform.position, transform.rotation), 2.0f);

                // 傷害設置
                game.GetComponent<enemy>().BeHurt(damage, ifcritical, false, true, 0, false, false, true);

            }
            catch
            {
            }
            yield return new WaitForSeconds(0.2f);
            // once starts false, so the first hop moves points[0] and the next hop moves
            // points[1], alternating. The flip sits inside the try, so a hop that throws leaves
            // the flag as it was.
            for (int i = vector3s.Count - 1; i >= 0; i--)
            {
                if (once)
                {
                    try
                    {
                        // 放置點設置
                        points[1].transform.position = vector3s[i].transform.position;
                        // 特效、音效設置
                        Destroy(Instantiate(effect, points[1].transform.position, transform.rotation), 2.0f);
                        Destroy(Instantiate(_audio, points[1].transform.position, transform.rotation), 2.0f);
                        // 傷害設置
                        vector3s[i].GetComponent<enemy>().BeHurt(damage, ifcritical, false, true, 0, false, false, true);
                        once = !once;
                    }
                    catch
                    {

                    }
                }
                else
                {
                    try
                    {
                        // 放置點設置
                        points[0].transform.position = vector3s[i].transform.position;
                        // 特效、音效設置
                        Destroy(Instantiate(effect, points[0].transform.position, transform.rotation), 2.0f);
                        Destroy(Instantiate(_audio, points[0].transform.position, transform.rotation), 2.0f);
                        // 傷害設置
                        vector3s[i].GetComponent<enemy>().BeHurt(damage, ifcritical, false, true, 0, false, false, true);
                       
                        once = !once;
                    }
                    catch
                    {

                    }
                }
                yield return new WaitForSeconds(0.2f);
            }
        }
        // This also runs when no target was gathered, so the object is removed about 0.25 s after
        // Setdamage.
        Destroy(this.gameObject);
    }
}
