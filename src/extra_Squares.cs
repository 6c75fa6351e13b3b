/*
 * The collider only turns on after 3 s. The first player contact spawns the attack and the effect
 * here and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class extra_Squares : MonoBehaviour
{
    public GameObject effect;
    public GameObject attack;

    private Collider2D collider2d;
    bool yes = true;
    void Awake()
    {
        collider2d = GetComponent<BoxCollider2D>();
        StartCoroutine(counta());
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Destroy takes effect at the end of the frame, so this flag stops a second contact in
            // the same frame from spawning twice.
            if(yes)
            {
                yes = false;
                Instantiate(attack, this.transform.position, Quaternion.Euler(Vector3.zero));
                Instantiate(effect, this.transform.position, Quaternion.Euler(Vector3.zero));
                Destroy(this.gameObject);
            }
        }
    }
    IEnumerator counta()
    {
        yield return new WaitForSeconds(3);
        collider2d.enabled=true;
    }
}
