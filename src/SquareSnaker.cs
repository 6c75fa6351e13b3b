/*
 * Sweeps attacks along this object's child positions, one point at a time, while a Player, Finish
 * or Desapair collider is inside the trigger. Start snapshots the child positions, sizes one
 * coroutine slot per snake segment and derives the launch interval. The main coroutine launches a
 * per-point coroutine every waitime seconds, cycling through slots and points, and ends after
 * loopTimes full passes. Each per-point coroutine shows attackArea[0] for duration, then
 * attackEffect[0] for six seconds, both under the layer that StopSnaker destroys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SquareSnaker : Boss
{
    public float duration = 3;
    [Space]
    [Header("snaker")]
    public int _snakerAmout = 2;
    public int loopTimes = 99;
    List<Vector3> vector3s;
    Coroutine[] coroutines;
    GameObject layer;
    float waitime;
    int counta;
    int counta1;
    int loopCounta;
    void Start()
    {
        vector3s = new List<Vector3>();
        foreach (Transform i in gameObject.transform)
        {
            vector3s.Add(i.transform.position);

        }
        // Spacing shrinks as segments grow: duration 3 with three segments gives 4 / 2 = 2 s, so a
        // new point starts while the previous warning is still showing.
        waitime = (duration + 1) / (_snakerAmout - 1);
        coroutines = new Coroutine[_snakerAmout];
    }
    private void Awake()
    {

    }
    void StartSnaker()
    {
        StopSnaker();

        layer = Instantiate(new GameObject(), transform);
        loopCounta = 0;
        counta1 = 0;
        counta = 0;
        coroutine = StartCoroutine(startsnaker());
    }
    void StopSnaker()
    {
        foreach (Coroutine i in coroutines)
        {
            try
            {
                StopCoroutine(i);
            }
            catch
            {

            }
        }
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
    IEnumerator startsnaker()
    {
        while (loopCounta < loopTimes)
        {
            coroutines[counta] = StartCoroutine(startsnaker_0(counta1));
            if (counta >= _snakerAmout - 1)
            {
                counta = 0;

            }
            else
            {
                counta++;
            }
            // loopCounta rises only when the point index wraps, so loopTimes counts whole passes
            // over the points.
            if (counta1 >= vector3s.Count - 1)
            {
                counta1 = 0;
                loopCounta++;
            }
            else
            {
                counta1++;
            }

            yield return new WaitForSeconds(waitime);
        }
    }
    IEnumerator startsnaker_0(int array)
    {
        Destroy(Instantiate(attackArea[0], vector3s[array], Quaternion.Euler(Vector3.zero), layer.transform), duration);
        yield return new WaitForSeconds(duration);
        Destroy(Instantiate(attackEffect[0], vector3s[array], Quaternion.Euler(Vector3.zero), layer.transform), 6);

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            StartSnaker();
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            StopSnaker();
        }
    }
}
