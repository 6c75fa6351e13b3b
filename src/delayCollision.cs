using UnityEngine;

public class delayCollision : MonoBehaviour
{
    [Header("delayAttack")]
    public Collider2D _Collider2D;
    public Collider2D[] _Collider2Ds;
    public float _delayTime;

    // Start is called before the first frame update
    void Start()
    {
        // Colliders keep their scene state until _delayTime seconds have passed.
        Invoke("SetVisiable", _delayTime);
    }

    // Update is called once per frame
    void Update()
    {

    }
    protected void SetVisiable()
    {
        #region disAble
        // Either field may be left unassigned; the swallowed exception lets the other still run.
        try
        {
            _Collider2D.enabled = true;
        }
        catch { }
        try
        {
            foreach (var item in _Collider2Ds)
            {
                item.enabled = true;
            }
        }
        catch
        {

        }
        #endregion
    }
}
