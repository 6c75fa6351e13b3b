/*
 * One stat row: Add and Sub forward to the statesControle found on GameObject[2], cached on first
 * use, passing this row's number and object so that row gets refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class statesExpress : MonoBehaviour
{
    public GameObject[] GameObject;
    public Text text;
    public int number;
    public Slider slider;
    statesControle states;
    public void Add()
    {
        if (states == null)
        {
            states = GameObject[2].GetComponent<statesControle>();
        }
        states.AddsOrSubsPoints(number, gameObject, true);
    }
    public void Sub()
    {
        if (states == null)
        {
            states = GameObject[2].GetComponent<statesControle>();
        }
        states.AddsOrSubsPoints(number, gameObject, false);
    }
}
