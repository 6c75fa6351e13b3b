/*
 * A single instance that hides its UI elements by moving them away and restores them later. The
 * original local positions are captured on the first hide.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class FileFeeling : MonoBehaviour
{
    public static FileFeeling instance;
    public GameObject[] UIs;
    Animator animator;
    List<Vector3> vector3s;
    private void Awake()
    {
        instance = this;
    }
    public void HideUI(bool hide = true)
    {
        if(hide)
        {
            // Positions are cached only on the first hide, so a restore before any hide finds no
            // positions and the catch ends the loop.
            if (vector3s== null)
            {
                vector3s = new List<Vector3>();
                animator = GetComponent<Animator>();
                foreach (var _obj in UIs)
                {
                    vector3s.Add(_obj.transform.localPosition);
                }
            }

            for (int b = 0;b<UIs.Length;b++)
            {
                // Negates the cached position and pushes it 1000 back on z; (100, 50, 0) becomes
                // (-100, -50, -1000).
                UIs[b].transform.localPosition = -vector3s[b] - Vector3.forward * 1000;
            }
            animator.SetTrigger("in");
        }
        else
        {
            for (int b = 0; b < UIs.Length; b++)
            {
                try
                {
                    UIs[b].transform.localPosition = vector3s[b];
                }
                catch 
                {
                    break;
                }
                
            }
            try
            {
                animator.SetTrigger("out");
            }
            catch
            {

            }
        }
    }
}
