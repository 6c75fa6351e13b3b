/*
 * Boss_mouse variant that can fetch the scene's Main Camera at start, vanish behind effect 8, and
 * fire Trangle at indices 1, 4, 6 and 9.
 */
using UnityEngine;

public class crew_empair : Boss_mouse
{
    public bool maincamera;

    private void Start()
    {
        if (maincamera)
        {
            mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        }
        SpriteRenderer = GetComponent<SpriteRenderer>();
    }
    public void Desapir()
    {
        CreatAttackEffect(8, 3);
        gameObject.SetActive(false);
    }

    public void Trangle()
    {
        Trangle(1);
        Trangle(4);
        Trangle(6);
        Trangle(9);
    }
}
