/*
 * Acts as a trigger zone that switches the tutorial stage. When a collider tagged Player, Finish
 * or Desapair enters, it calls the TestControle method matching its own _lv, which then sets that
 * stage and its tips.
 */
using UnityEngine;
using UnityEngine.UIElements;

public class TestControleListener : MonoBehaviour
{
    public TestControle controle;
    public enum lv
    {
        jwasd,
        spaceJkl,
        o,
        r,
    }
    public lv _lv;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            switch(_lv)
            {
                case lv.jwasd:
                    controle.Jwasd();
                    break;
                case lv.spaceJkl:
                    controle.Space();
                    break;
                case lv.o:
                    controle.Uio();
                    break;
                case lv.r:
                    controle.R();
                    break;
            }
        }
    }
}
