using UnityEngine;

/// <summary>
/// Holds no logic; it may be used only to mark an object.
/// </summary>
public class AreaIsVisible : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
