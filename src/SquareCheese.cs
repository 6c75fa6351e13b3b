/*
 * Runs a looping attack pattern while a Player, Finish or Desapair collider is inside the trigger,
 * and stops it on exit. Start snapshots the world positions of each father's direct children, one
 * group per father, so later moves of those children are not seen. The coroutine marks every point
 * of the current group with attackArea[0], waits duration, spawns attackEffect[0] there, waits
 * waitTime, then advances to the next group and wraps to the first. All spawns go under a fresh
 * layer object, so stopping clears them by destroying that one parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SquareCheese : Boss
{
    public float duration = 2.5f;
    public float waitTime = 0.25f;

    [Space]
    [Header("cheese")]
    public GameObject[] fathers;
    List<List<Vector3>> vector3s_list;
    GameObject layer;
    int counta;
    void Start()
    {
        vector3s_list = new List<List<Vector3>>();
        foreach (GameObject item in fathers)
        {
            List<Vector3> vector3s = new List<Vector3>();
            foreach(Transform i in item.transform){
                vector3s.Add(i.transform.position);
                
            }
            vector3s_list.Add(vector3s);
        }
    }
    private void Awake()
    {

    }
    void StartCheese()
    {
        // Stopping first keeps a re-entry from running two loops at once and makes the pattern
        // restart from group 0.
        StopCheese();
        counta = 0;
        layer = Instantiate(new GameObject(), transform);
        coroutine = StartCoroutine(startcheese());
    }
    void StopCheese()
    {
        try
        {
            StopCoroutine(coroutine);
        }
        catch
        {

        }
        if (layer != null)
            Destroy(layer);
    }
    IEnumerator startcheese()
    {
        while (true)
        {
            foreach (Vector3 item in vector3s_list[counta])
            {
                Destroy(Instantiate(attackArea[0], item, Quaternion.Euler(Vector3.zero), layer.transform), duration);
            }
            yield return new WaitForSeconds(duration);
            foreach (Vector3 item in vector3s_list[counta])
            {
                Destroy(Instantiate(attackEffect[0], item, Quaternion.Euler(Vector3.zero), layer.transform), 3);
            }
            yield return new WaitForSeconds(waitTime);

            // With three fathers the groups run 0, 1, 2, 0, and each lasts duration plus waitTime,
            // 2.75 s with the defaults.
            if (counta >= fathers.Length - 1)
            {
                counta = 0;
            }
            else
            {
                counta++;
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            StartCheese();
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            StopCheese();
        }
    }
}
