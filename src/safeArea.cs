/*
 * Moves this object to layer 17 while it stays in a trigger tagged safeArea. It returns the object
 * to layer 9 once 0.1 seconds of fixed time pass without such contact.
 */
using UnityEngine;

public class safeArea : MonoBehaviour
{
 
    float couta;

    GameObject player;
    bool _if;
    // Start is called before the first frame update
    void Start()
    {
        player = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void FixedUpdate()
    {
        Counta();
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        // Each physics step spent inside the area restarts the timer, so the layer holds for as
        // long as contact lasts.
        if (collision.CompareTag("safeArea"))
        {
            player.layer = 17;
            couta = 0;
            _if = true;
        }
    }
    void Counta()
    {
        if (_if)
        {
            if (couta >= 0.1f)
            {
                _if = false;
                player.layer = 9;
                couta = 0;

            }
            else
            {
                // With a 0.02 s fixed step, five or six steps pass before the layer goes back to
                // 9.
                couta += Time.fixedDeltaTime;
            }
        }
    }
}
