using UnityEngine;

/// <summary>
/// Empty component; both Unity callbacks have no body.
/// </summary>
public class child : MonoBehaviour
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
