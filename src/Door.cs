/*
 * After AOE is called, waits 2.5 s and then calls AOE on the Egg of the same object every 6 s for
 * as long as the coroutine runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Door : MonoBehaviour
{
    private Egg boss;
    private void Awake()
    {
        boss = GetComponent<Egg>();
    }
    public void AOE()
    {
        StartCoroutine(aoe());
    }
    IEnumerator aoe()
    {
        yield return new WaitForSeconds(2.5f);
        while (true)
        {
            boss.AOE();
            yield return new WaitForSeconds(6f);
        }
    }
}
