/*
 * A trigger zone that stops an enemy's outside ray while it is inside and restarts it on exit;
 * every collider that enters needs an enemy component.
 */
using UnityEngine;

public class EnemyLocation : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        collision.GetComponent<enemy>().StopOutSideRay();
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        collision.GetComponent<enemy>().StartOutSideRay();
    }
    
}
