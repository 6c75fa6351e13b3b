/*
 * Moves an object along its local up direction in a short, slowing burst, then deactivates it
 * after _time_Stay seconds. Its timer and speed are reset at that point so it can be enabled
 * again. With _stay set, it only waits and then deactivates.
 */
using UnityEngine;

public class shake : MonoBehaviour
{
    int damage;
    float _time_Fly = 0.15f;
    public float _time_Stay = 0.7f;
    public int FlyType = 1;
    Vector3 _vector;
    public float _speed = 10.0f;
    public bool Far;

    float _speed_a;
    float _speed_Backup;
    float i;

    public bool _stay;
    Animator animator;
    
    private void Awake()
    {
        animator = GetComponent<Animator>();
        // Deceleration that would bring _speed to zero over _time_Fly; the extra 1 added next
        // leaves a drift of about 1 afterwards. Example: 10 / 0.15 is about 66.7, so a speed of 11
        // falls to about 1.
        _speed_a = _speed / _time_Fly;//减速加速度
        _speed_Backup = _speed;
        _speed += 1;
        GetVector(FlyType);
    }
    void Update()
    {

    }

    private void FixedUpdate()
    {
        coundDown();
    }
    void GetVector(int Type) {

        _vector = Vector3.up * 2.5f;
        if (Far)
        {
            // Far lengthens the step from 2.5 to 3 units per unit of speed.
            _vector *= 1.2f;
        }
    }
    void coundDown()
    {
        if (!_stay)
        {
            if (i >= _time_Stay)
            {
                i = 0;
                _speed = _speed_Backup + 1;
                GetVector(FlyType);
                gameObject.SetActive(false);

            }
            else if (i <= _time_Fly)
            {
                transform.Translate(_vector * _speed * Time.fixedDeltaTime, Space.Self);
                _speed -= _speed_a * Time.fixedDeltaTime;
                i += Time.fixedDeltaTime;
            }
            else
            {
                transform.Translate(_vector * _speed * Time.fixedDeltaTime, Space.Self);
                i += Time.fixedDeltaTime;
            }
        }
        else
        {
            if (i >= _time_Stay)
            {
                i = 0;
                gameObject.SetActive(false);
            }
            else
                i += Time.fixedDeltaTime;
        }
    }
}
