using UnityEngine;

public class MouseoverReward : MouseOver
{
    // Start is called before the first frame update
    void Start()
    {
        // The tips object is found by scene path at start, replacing anything set in the
        // inspector.
        _tips = GameObject.Find("Main Camera/Settle/Tips");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
