/*
 * Switches the attached Pixelplacement StateMachine to state 1 when a collider tagged Player,
 * Finish or Desapair enters this trigger, and back to state 0 when one of them leaves; other tags
 * are ignored.
 */
using UnityEngine;
using Pixelplacement;

public class MapFlush : MonoBehaviour
{
    StateMachine stateMachine;
    private void Awake()
    {
        stateMachine = GetComponent<StateMachine>();
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            stateMachine.ChangeState(0);
        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            stateMachine.ChangeState(1);
        }
    }
}
