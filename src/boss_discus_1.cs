/*
 * Drives a fixed, timed colour sequence on the scene's CandysControle: Start caches that component
 * from the "Candys" object, and StartTimeLine_While runs a coroutine that sets colours, resets
 * them, calls SetClassic_0 three times and resets again, logging the time. StartTimeLine_While
 * needs Start to have run first, or _Candy is null.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class boss_discus_1 : MonoBehaviour
{
    private CandysControle _Candy;
    private void Start()
    {
        _Candy = GameObject.Find("Candys").GetComponent<CandysControle>();
    }

    public void StartTimeLine_While()
    {
        // Each call starts a separate coroutine, so repeated calls run overlapping sequences.
        StartCoroutine(Timeline());
    }

    IEnumerator<WaitForSeconds> Timeline()
    {
        yield return new WaitForSeconds(50);

        // At 50 s in, eight indices get colour 1 or 2.
        _Candy.SetColors(5, 1);
        _Candy.SetColors(10, 1);//全体1  右边2
        _Candy.SetColors(0, 1);
        _Candy.SetColors(15, 1);
        _Candy.SetColors(6, 2);
        _Candy.SetColors(9, 2);//左边2
        _Candy.SetColors(3, 2);
        _Candy.SetColors(12, 2);

        yield return new WaitForSeconds(43);

        // Runs at 93 s (50 + 43).
        _Candy.ResetColors();//all0
        Debug.Log("-><color=#00EEEE>"+ System.DateTime.Now+"</color>");

        yield return new WaitForSeconds(3);
        // Runs at 96 s.
        _Candy.SetClassic_0();

        yield return new WaitForSeconds(24);


        yield return new WaitForSeconds(3);

        // Runs at 123 s (96 + 24 + 3).
        _Candy.SetClassic_0();

        Debug.Log("-><color=#00EEEE>" + System.DateTime.Now + "</color>");

        yield return new WaitForSeconds(24);

        yield return new WaitForSeconds(3);

        // Runs at 150 s.
        _Candy.SetClassic_0();

        Debug.Log("-><color=#00EEEE>" + System.DateTime.Now + "</color>");

        yield return new WaitForSeconds(13);

        // Runs at 163 s (150 + 13), ending the sequence.
        _Candy.ResetColors();

        Debug.Log("-><color=#00EEEE>" + System.DateTime.Now + "</color>");
    }
}
