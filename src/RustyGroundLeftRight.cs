/*
 * At Start, picks the left or right side with equal chance. It spawns a random box from the first
 * eight ground_boxs at that side's marker and groud_rusty at the matching _1 marker.
 */
using UnityEngine;

public class RustyGroundLeftRight : MonoBehaviour
{
    public GameObject left;
    public GameObject right;
    public GameObject left_1;
    public GameObject right_1;
    public GameObject groud_rusty;

    public GameObject[] ground_boxs;


    // Start is called before the first frame update
    void Start()
    {
        Reset();
    }
    void Reset()
    {
        // A draw of 0 picks the left side and 1 the right.
        if (CaraMove.rand.Next(2) == 0)//左右はランダム
        {
            // The index is drawn from 0 to 7, so ground_boxs needs at least eight entries.
            Instantiate(ground_boxs[CaraMove.rand.Next(8)], left.transform.position, Quaternion.Euler(Vector3.zero));
                Instantiate(groud_rusty, left_1.transform.position, Quaternion.Euler(Vector3.zero));
        }
        else
        {
            Instantiate(ground_boxs[CaraMove.rand.Next(8)], right.transform.position, Quaternion.Euler(Vector3.zero));
                Instantiate(groud_rusty, right_1.transform.position, Quaternion.Euler(Vector3.zero));
        }

    }
}
