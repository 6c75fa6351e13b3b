/*
 * Acts as a kill zone whose trigger reacts only to colliders that match both the tag and the layer
 * number tied to the chosen _type. A matching object's enemy component gets BeHurt with 99999 as
 * the first argument. In destroyBomb mode, the matching object's Exploder_bomb.Exploder is called
 * instead, and other colliders are ignored.
 */
using UnityEngine;

public class DestroyStone : MonoBehaviour
{
    public enum Type {destroy17,destroy10,destroyFly10,destroyBomb,destroyExpolder,}
    public Type _type;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    protected void OnTriggerEnter2D(Collider2D collision)
    {
        // Each case needs tag and layer together, so an object with the right tag on another layer
        // passes untouched. destroy17 and destroyExpolder share layer 17 but differ in tag.
        switch (_type)
        {
            case Type.destroy17:
                if (collision.CompareTag("Others") && collision.gameObject.layer == 17)
                {
                    collision.GetComponent<enemy>().BeHurt(99999, true, true, false, 0, true, true, true);
                }
                break;
            case Type.destroy10:
                if (collision.CompareTag("Others") && collision.gameObject.layer == 10)
                {
                    collision.GetComponent<enemy>().BeHurt(99999, true, true, false, 0, true, true, true);
                }
                break;
            case Type.destroyFly10:
                if (collision.CompareTag("Fly") && collision.gameObject.layer == 10)
                {
                    collision.GetComponent<enemy>().BeHurt(99999, true, true, false, 0, true, true, true);
                }
                break;
            case Type.destroyBomb:
                if (collision.CompareTag("Crew") && collision.gameObject.layer == 19)
                {
                    collision.GetComponent<Exploder_bomb>().Exploder();
                }
                break;
            case Type.destroyExpolder:
                if (collision.CompareTag("Exploder") && collision.gameObject.layer == 17)
                {
                    collision.GetComponent<enemy>().BeHurt(99999, true, true, false, 0, true, true, true);
                }
                break;
        }
    }
}
