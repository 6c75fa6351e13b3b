/*
 * Implements a ground piece that melts once after a Player, Finish or Desapair collider enters it.
 * It disables its collider, switches to state 1, and after 2 seconds switches to state 2 and
 * spawns the effect for 3 seconds. After a further 0.15 seconds it moves to state 3.
 */
using UnityEngine;
using Pixelplacement;
using System.Collections;

public class RustyGround : MonoBehaviour
{
    public StateMachine stateMachine;
    Collider2D circleCollider;
    bool able = true;
    public GameObject effect;
    void Awake()
    {
        circleCollider = GetComponent<Collider2D>();
    }
    IEnumerator melt()
    {
        stateMachine.ChangeState(1);
        
        yield return new WaitForSeconds(2f);

        stateMachine.ChangeState(2);
        Destroy(Instantiate(effect, transform.position, transform.rotation), 3.0f);
        yield return new WaitForSeconds(0.15f);

        stateMachine.ChangeState(3);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (able)
        {
            if (collision.CompareTag("Player") || collision.CompareTag("Finish") ||collision.CompareTag("Desapair"))
            {
                // able and the disabled collider make sure melt starts only once.
                able = false;
                circleCollider.enabled = false;
                StartCoroutine(melt());
            }
        }
    }

}
