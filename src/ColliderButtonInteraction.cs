using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// <para>Makes sure the attached Collider is set as a trigger.</para>
/// </summary>
[RequireComponent(typeof(Collider))]
public class ColliderButtonInteraction : MonoBehaviour
{
    /// <summary>
    /// Reset runs when the component is added in the editor. Awake enforces the trigger flag again
    /// at runtime.
    /// </summary>
    private void Reset()    {
        GetComponent<Collider>().isTrigger = true;    }

    private void Awake()    {
        GetComponent<Collider>().isTrigger = true;    }
}
