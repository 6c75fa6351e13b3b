/*
 * When a collider tagged Player, Finish or Desapair enters this trigger, a coroutine starts that
 * spawns copies of effects[0] at the world positions of this object's children, visiting them in
 * turn, one every spacetime seconds, up to loop_times copies. Leaving the trigger stops the
 * coroutine and destroys the layer object that parents every spawned copy. Entering again clears
 * the previous run the same way and starts over from the first child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Enable sptawn effect
/// </summary>
public class AlwaysCreater : MonoBehaviour
{
    public float spacetime=1.25f;
    public int loop_times=99;
    public bool destroy=true;
    private Coroutine coroutine;
    private GameObject layer;
    public GameObject[] effects;
    private List<Vector3> vector3s;
    private int counta;
    private int counta1;
    void Start()
    {
        vector3s = new List<Vector3>();
        // Child positions are recorded once here, so moving the children later does not change
        // where effects appear.
        foreach (Transform item in transform)
        {
            vector3s.Add(item.transform.position);
        }
    }
    void StartCreat()
    {
        try
        {
            StopCoroutine(coroutine);
        }
        catch {

        }
        // Every copy is parented to layer, so destroying it removes all effects from the previous
        // run at once.
        if (layer!=null)
        {
            Destroy(layer);
        }
        layer = Instantiate(new GameObject(),transform);
        // Resetting both counters makes a new run start at the first child with a fresh spawn
        // count.
        counta = counta1 = 0;
        coroutine = StartCoroutine(startcreat());
    }
    void StopCreat() {
        try { StopCoroutine(coroutine); } catch { };
        if (layer != null) {
            Destroy(layer);
        }
    }
    IEnumerator startcreat()
    {
        while (counta<loop_times)
        {
            counta++;
            if (destroy)
            {
                // With destroy set, each copy is removed 7.5 seconds after it spawns; otherwise
                // copies stay until layer is destroyed.
                Destroy(Instantiate(effects[0], vector3s[counta1], Quaternion.Euler(Vector3.zero),layer.transform), 7.5f);
            }
            else
            {
                Instantiate(effects[0], vector3s[counta1], Quaternion.Euler(Vector3.zero), layer.transform);
            }
            // Wraps the position index: with 3 children, counta1 runs 0, 1, 2, 0, 1, ...
            if (counta1>=vector3s.Count-1)
            {
                counta1 = 0;
            }
            else
            {
                counta1++;
            }
            // With loop_times 99 and spacetime 1.25, the first copy spawns at once and the 99th at
            // 98 × 1.25 = 122.5 seconds.
            yield return new WaitForSeconds(spacetime);
        }
      
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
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
