/*
 * Slows whatever enters the trigger: Player objects through CaraMove.SlowDown and Fly objects
 * through mouth.SlowDown. Other tags are ignored.
 */
using UnityEngine;

public class SlowDown : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "Player":
                {
                    collision.GetComponent<CaraMove>().SlowDown();
                    break;
                }
            case "Fly":
                {
                    collision.GetComponent<mouth>().SlowDown();
                    break;
                }
            default:
                break;
        }
    }
}
