/*
 * When this Damage_Player object enters a Crew target that is not protected, a hit prefab is
 * spawned at the target with this object's rotation and removed after one second.
 */
using UnityEngine;

public class Attack_Effect_Acceptive_1 : MonoBehaviour
{

    public GameObject prefabOnTriggerEnter;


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
        switch (this.tag)
        {
            case "Damage_Player":
                switch (collision.tag)
                {
                    case "Crew":
                        // Crew colliders must carry an enemy component, or this lookup throws.
                        if (!collision.GetComponent<enemy>().beProtected)
                        {
                            GameObject go = Instantiate(prefabOnTriggerEnter, collision.transform.position, transform.rotation);
                            Destroy(go, 1f);
                        }
                        break;
                }
                break;

        }
    }
}
