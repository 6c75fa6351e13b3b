using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InputKey : MonoBehaviour
{
    UnityEngine.UI.Button button;
    public bool KeepingUpdate;
    private void Awake()
    {
        // A Button is required on the same object.
        button = GetComponent<UnityEngine.UI.Button>();

    }
    // Start is called before the first frame update
    void Start()
    {
        // With KeepingUpdate, EnterUpdate presses on every Return; without it, only this one-shot
        // wait presses, once.
        if(!KeepingUpdate)
            StartCoroutine(Enter());
    }

    // Update is called once per frame
    void Update()
    {
        if (KeepingUpdate)
            EnterUpdate();

    }
    /// <summary>
    /// Invokes onClick on the first Return press, then ends.
    /// </summary>
    IEnumerator Enter()
    {
        yield return new WaitUntil(PressedAnyKey);
        button.onClick.Invoke();
    }

    bool PressedAnyKey()
    {
        if (Input.GetKeyDown(KeyCode.Return))
            return true;
        else
            return false;
    }

    void EnterUpdate()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            button.onClick.Invoke();
        }
    }
}
