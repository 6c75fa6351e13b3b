/*
 * Deactivates its GameObject once it runs. With later false this happens at once in LateUpdate;
 * with later true it happens one frame after the first LateUpdate. Either way the component first
 * disables itself, so it acts a single time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetVisible : MonoBehaviour
{
    bool _if = true;
    public bool later;
    void SetUnVisible() {
     
        gameObject.SetActive(false);
        GetComponent<SetVisible>().enabled = false;
    }
    private void LateUpdate()
    {
        if (later)
        {

            if (_if)
            {
                _if = false;
                GetComponent<SetVisible>().enabled = false;
                StartCoroutine(setunvisible());

            }
        }
        else
        {
            SetUnVisible();
        }
    }
    IEnumerator setunvisible() {
        yield return 0;
        gameObject.SetActive(false);
    }
}
