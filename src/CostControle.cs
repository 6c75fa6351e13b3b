/*
 * Shows one cost sprite by index after hiding every sprite; an index out of range throws.
 */
using UnityEngine;

public class CostControle : MonoBehaviour
{
    public GameObject[] sprites;

    public void SetCost(int i)
    {
        SetAllenabble();
        sprites[i].SetActive(true);
    }
    void SetAllenabble()
    {
        foreach (var item in sprites)
        {
            item.SetActive(false);
        }
    }
}
