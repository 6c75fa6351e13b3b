/*
 * Lays out ground pieces at each child's position once at Start. The first buffers positions get
 * ground_default, plus a random box when box is set. The remaining positions cycle through grounds
 * in one shuffled order, and that order repeats without reshuffling when it is used up.
 */
using System.Collections.Generic;
using UnityEngine;

public class RustyGroundcontrole : MonoBehaviour
{
    public GameObject[] grounds;
    public GameObject ground_default;
    public int buffers;
    public bool box = true;
    public GameObject[] ground_boxs;
    List<Vector3> vector3s;
    void Awake()
    {
        vector3s = new List<Vector3>();
    }
    // Start is called before the first frame update
    void Start()
    {
        CreatGrounds();

    }
    void CreatGrounds()
    {
        foreach (Transform v in transform)
        {
            vector3s.Add(v.position);
        }
        // E.g. 3 grounds, buffers 2 and 7 children: positions 0 and 1 get the default, and
        // positions 2 to 6 get rand[0], rand[1], rand[2], rand[0] and rand[1].
        int[] rand = new int[grounds.Length];
        for (int i = 0; i < rand.Length; i++)
        {
            rand[i] = i;
        }
        CaraMove.RandOrder(rand);
        int counta = 0;
        for (int i = 0; i < vector3s.Count; i++)
        {
            if (i < buffers)
            {
                Instantiate(ground_default, vector3s[i], Quaternion.Euler(Vector3.zero));
                if (box) Instantiate(ground_boxs[CaraMove.rand.Next(ground_boxs.Length)], vector3s[i], Quaternion.Euler(Vector3.zero)); 
            }
            else
            {
                Instantiate(grounds[rand[counta]], vector3s[i], Quaternion.Euler(Vector3.zero));
                // Boxes here reuse the same shuffled index, so ground_boxs needs at least as many
                // entries as grounds; they are placed only from position 6 on.
                if(box&&i>5)Instantiate(ground_boxs[rand[counta]], vector3s[i], Quaternion.Euler(Vector3.zero));
                if(counta>= rand.Length-1)
                {
                    counta = 0;
                }
                else
                {
                    counta++;
                }
            }
        }
    }
}
