/*
 * Rewards crossing the area. It records where a Player, Finish or Desapair collider entered. If
 * that collider leaves more than 5 units from the entry point, the first audio prefab plays for 5
 * seconds and the area is removed.
 */
using UnityEngine;

public class AreaReward : MonoBehaviour
{
    private bool _hasReward = true;
    private Vector2 start;
    public GameObject[] audios;
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish")|| collision.CompareTag("Desapair"))
        {
            this.start = collision.transform.position;
            Debug.Log(start);
        }
    }
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            if(Vector2.Distance(this.start, collision.transform.position) > 5)
            {
                Destroy(Instantiate(this.audios[0]), 5);
                Destroy(this.gameObject);
            }
        }
    }

}
