using UnityEngine;

/// <summary>
/// Moves along its up at _moveSpeed and, while it has a target, turns to face it.
/// </summary>
public class HomingMissile : MonoBehaviour
{
    public GameObject _targetObj;
    public float _moveSpeed;

    private void FixedUpdate()
    {
        if (_targetObj != null)
            TurnAround();
        transform.Translate(Vector3.up * _moveSpeed * Time.fixedDeltaTime);
    }

    /// <summary>
    /// Faces transform.up straight at the target.
    /// </summary>
    protected void TurnAround()
    {
        transform.up = _targetObj.transform.position - transform.position;
    }
}
