using UnityEngine;

/// <summary>
/// Switches a set of objects on or off together, e.g. a tutorial pop-up.
/// </summary>
public class HideGameObject : MonoBehaviour
{
    public GameObject[] HideObjs;

    /// <summary>
    /// Sets every object in HideObjs active with this value.
    /// </summary>
    public void HideObjects(bool active)
    {
        foreach (GameObject item in HideObjs)
        {
            item.SetActive(active);
        }
    }
}
