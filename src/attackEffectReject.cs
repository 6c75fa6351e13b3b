/*
 * Applies this object's BuffSet to what it touches. In pass-through mode, it buffs the player or a
 * 'Finish' target and also triggers the player's beat-back action. Otherwise, it buffs the player
 * or any 'Fly' object on layer 17.
 */
using UnityEngine;

public class attackEffectReject : MonoBehaviour
{
    public bool _attackthrough = false;
    
    protected void OnTriggerEnter2D(Collider2D collision)
    {
        if (_attackthrough)
        {
            if (collision.CompareTag("Player") || collision.CompareTag("Finish"))
            {
                GetComponent<BuffSet>().SetBuff(collision.gameObject);
                CaraMove.instance.BeatBackAction();
            }
        }
        else
        {
            if (collision.CompareTag("Player") || (collision.CompareTag("Fly") && collision.gameObject.layer == 17))
            {
                GetComponent<BuffSet>().SetBuff(collision.gameObject);
            }
        }
    }
}
