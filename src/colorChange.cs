/*
 * On entering a trigger tagged ColorChange, calls ChangeColor on the Candy found on that collider
 * or its parents.
 */
using UnityEngine;

public class colorChange : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }
    protected void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("ColorChange"))
        {
            collision.GetComponentInParent<Candy>().ChangeColor();
        }    
    }
}
