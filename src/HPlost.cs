/*
 * Applies the stored damage to the enemy on the same object in its first LateUpdate, then disables
 * itself, so the damage lands once.
 */
using UnityEngine;

public class HPlost : MonoBehaviour
{
    public int damage;
    private void LateUpdate()
    {
        Do();

    }
    void Do()
    {
        GetComponent<enemy>().BeHurt(damage,false,false,false,0,false,false,true);
        GetComponent<HPlost>().enabled = false;
    }
}
