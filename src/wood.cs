/*
 * Shows damage per second for a test target. Time is counted from the first physics step where
 * InfactHP differs from HP, and when the object is destroyed its HP divided by that time is
 * written to _text.
 */
using UnityEngine;
using UnityEngine.UI;
public class wood : MonoBehaviour
{
    public Text _text;
    bool m;
    float i;
    private void Awake()
    { 
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void Start()
    {

    }
    private void FixedUpdate()
    {
        Coungd();
    }
    void Coungd()
    {
        if (m)
        {
            {
                i += Time.fixedDeltaTime;
            }
        }
        else
        {
            // The check stops after the first change. From then on only the elapsed time grows.
            if(GetComponent<enemy>().InfactHP!=GetComponent<enemy>().HP)
            {
                m = true;
            }
        }
    }
    void OnDestroy()
    {
        try
        {
            // Full HP divided by seconds since the first hit, truncated. HP 500 over 4 s shows
            // "125 DPS". The try skips the update when the text or enemy is missing.
            _text.text= ((int)(GetComponent<enemy>().HP / i)).ToString()+ " DPS";
        }
        catch { }
    }
}
