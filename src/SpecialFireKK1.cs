/*
 * When a FlyIcon-tagged collider enters, its direct Toward-tagged children are removed and perfab
 * is spawned under the icon's parent, then sent toward this object through MoveToward.
 */
using UnityEngine;

public class SpecialFireKK1 : MonoBehaviour
{
    public GameObject perfab;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("FlyIcon"))
        {
            foreach (Transform child in collision.transform)
            {
                if (child.gameObject.CompareTag("Toward"))
                {
                    Destroy(child.gameObject);
                }
            }
            GameObject fly =Instantiate(perfab, collision.transform.parent);
            fly.GetComponent<MoveToward>().MoveForward(gameObject, 0.6f, 12);
        }

    }
}
