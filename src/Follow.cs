/*
 * Copies the target's world position every LateUpdate, or in self mode pins the local position to
 * zero.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public GameObject _gameobjectBornThis;// 使被创建的物体跟随谁

    public bool _FollowSelforTarget;
    Vector2 vector;

    private void Awake()
    {
        if (_FollowSelforTarget)
        {
            vector = new Vector2(0, 0);
        }
    }

    private void LateUpdate()
    {
        FollowObj();
    }
    private void FollowObj()
    {
        if (_FollowSelforTarget == false)
        {
            try
            {
                this.transform.position = _gameobjectBornThis.transform.position;
            }
            catch
            {
                // A destroyed target makes the access throw, so the follower removes itself.
                Destroy(this.gameObject);
            }
        }
        else
        {
            // The Vector2 converts with z = 0.
            transform.localPosition = vector;
        }
    }
}
