/*
 * StartCharg starts an endless loop that adds gaugea * _double to charge every 0.25 s. With the
 * defaults that is 3 per tick, or 12 per second. Repeated calls run loops side by side.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class charging : MonoBehaviour
{
    public int _double = 1, gaugea = 3;
    public CardsCharge charge;
    public void StartCharg()
    {
        StartCoroutine(Charging());
    }
    IEnumerator Charging()
    {
        while (true)
        {
            charge.GotGauges_new(gaugea * _double);

            yield return new WaitForSeconds(0.25f);
        }
    }
}
