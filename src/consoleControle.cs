/*
 * When the component starts, activates or deactivates the objects in _wave one at a time in array
 * order, waiting _delay seconds after each. With 3 objects and a 0.5 delay, the last one changes
 * at 1.0 s and the coroutine ends at 1.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class consoleControle : MonoBehaviour
{
    //定義型態
    public enum Type
    {
        visible,
        Hide,
    }

    public float _delay;
    public GameObject[] _wave;
    public Type _type;

    private void Start()
    {
        StartCoroutine(SetVisible());
    }

    IEnumerator SetVisible()
    {
        switch (_type)
        {
            case Type.visible:
                for (int i = 0; i < _wave.Length; i++)
                {
                    _wave[i].SetActive(true);
                    yield return new WaitForSeconds(_delay);
                }
                break;
            case Type.Hide:
                for (int i = 0; i < _wave.Length; i++)
                {
                    _wave[i].SetActive(false);
                    yield return new WaitForSeconds(_delay);
                }
                break;
            default:
                break;
        }
    }
}
