/*
 * Runs a timer in fixed steps that, after destoryDelay seconds, either spawns the follow-up
 * prefabs at this object's pose and destroys it, or reactivates _targetObj and deactivates itself
 * with the timer reset. With _hiheOthers set, it also deactivates _targetObj once _hideDelays has
 * passed. Destroy() spawns and destroys at once, while Destroy(float) only moves the deadline.
 */
using UnityEngine;


public class DestoryThis : MonoBehaviour
{
    public float destoryDelay;
    public bool _destroyOrSetvisible = true;
    public GameObject _prefabAfterDestory;
    public GameObject[] _prefabAfterDestorys;
    [Space()]
    public bool _hiheOthers;
    public GameObject[] _targetObj;
    public float _hideDelays;
    private float i = 0;

    private void FixedUpdate()
    {
        EnableOthers();
    }

    private void EnableOthers()
    {
        // Both checks run before i grows, so a delay of 0 fires on the first fixed step. For
        // example, destoryDelay 1 with a 0.02 s step fires on about the 51st step.
        if (_hiheOthers && i >= _hideDelays)
        {
            foreach (var item in _targetObj)
            {
                item.SetActive(false);
            }
        }
        if (i >= destoryDelay)
        {
            if (_destroyOrSetvisible)
            {
                CreatAfterDestroy();
                Destroy(this.gameObject);
            }
            else
            {
                try
                {
                    SetUnVisible();
                }
                catch { }
            }
        }
        i += Time.fixedDeltaTime;
    }
    void CreatAfterDestroy()
    {
        try
        {
            UnityEngine.Object.Instantiate(_prefabAfterDestory, this.transform.position, this.transform.rotation);
        }catch { }
        try
        {
            foreach (var item in _prefabAfterDestorys)
            {
                UnityEngine.Object.Instantiate(item, this.transform.position, this.transform.rotation);
            };
        }
        catch { }
    }
    public void Destroy()
    {
        CreatAfterDestroy();
        Destroy(this.gameObject);
    }
    public void Destroy(float delaytime)
    {
        this.destoryDelay = delaytime;
    }
    private void SetUnVisible()
    {
        foreach (var item in _targetObj)
        {
            item.SetActive(true);
        }
        i = 0;
        this.gameObject.SetActive(false);
    }
}
