using UnityEngine;

/// <summary>
/// Spawns its attack prefab at its own pose; it can also remove its parent object.
/// </summary>
public class AttackArea_Square : MonoBehaviour
{
    public GameObject atttackPerfab;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void DoAttack()
    {
        Instantiate(this.atttackPerfab, this.transform.position, this.transform.rotation);
    }
    public void Delete()
    {
        // Destroys the parent object, taking this object down with it; it requires a parent.
        Destroy(gameObject.transform.parent.gameObject);
    }
}
