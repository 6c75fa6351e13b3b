/*
 * Counts trigger entries from colliders whose tag equals the DamageType name. On the counta-th
 * entry it hides the objects, pauses the first hidden object's HandUp for 0.4 s, and destroys its
 * own object.
 */
using UnityEngine;

public class ComboCourse : MonoBehaviour
{
    private int i;
    public int counta = 10;
    public DamageType damageType = DamageType.Damage_Player;
    void Start()
    {
        Debug.Log(damageType.ToString());
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
            if(collision.CompareTag(damageType.ToString()))
        {
            i++;
            if(i>=counta)
            {
                GetComponent<HideGameObject>().HideObjects(true);
                GetComponent<HideGameObject>().HideObjs[0].GetComponent<HandUp>().Pause(0.4f);
                 Destroy(this.gameObject);
            }
        }
    }
    [System.Serializable]
    public enum DamageType
    {
        Damage_Player,
        Damage_Enemy
    }
}
