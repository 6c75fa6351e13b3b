using UnityEngine;

/// <summary>
/// Touch attack buttons: 0 normal, 1 special, 2 unique.
/// </summary>
public class AndroidControle : MonoBehaviour
{
    public static AndroidControle instance;
    public GameObject[] buttons;

    private void Awake()
    {
        instance = this;
    }

    public void SetButtonVisible(int number, bool visible)
    {
        buttons[number].SetActive(visible);
    }
}
