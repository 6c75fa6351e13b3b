/*
 * Each physics step sets the Image fill to coundDown over a 5-second limit, then subtracts the
 * step time, so a coundDown of 2.5 shows half full.
 */
using UnityEngine;
using UnityEngine.UI;

public class timesCoundDown : MonoBehaviour
{
    public Image timesUp;
    public float coundDown;
    private float timeLimit = 5;
    private void Start()
    {

    }
    private void Awake()
    {

    }
    private void Update()
    {

    }
    private void FixedUpdate()
    {
        CoundDown();
    }


    private void CoundDown()
    {
        timesUp.fillAmount = coundDown / timeLimit;
        coundDown -= Time.fixedDeltaTime;
    }
}
