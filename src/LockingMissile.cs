/*
 * Steers a HomingMissile-derived projectile toward _targetObj each physics step and moves it along
 * its local up axis. When it has no target, it takes CaraMove's current target enemy. MissileType
 * sets its role in Awake: JustFollow disables its attack and collider and eases toward the target.
 * HitPlayer and HitEnemy retag it as boss or player damage and fly at constant speed.
 */
using UnityEngine;

public class LockingMissile : HomingMissile
{
    public MissileType type;
    public bool isTurnAround = true;
    public bool isMoving = true;
    int counta;
    public float _turnningSpeed = 360.0f;
    public ParticleSystem[] particleSystems;

    public enum MissileType
    {
        JustFollow,
        HitPlayer,
        HitEnemy
    }
    private void Awake()
    {

        Reset();
    }
    void Reset()
    {
        switch (type)
        {
            case MissileType.JustFollow:
                // A missing component makes the call throw; the exception is swallowed so the next
                // step still runs.
                try
                {
                    GetComponent<attackEffect>().enabled = false;
                }
                catch
                {

                }
                try
                {
                    GetComponent<CircleCollider2D>().enabled = false;
                }
                catch
                {

                }
                break;
            case MissileType.HitPlayer:
                tag = "Damage_Boss";
                break;
            case MissileType.HitEnemy:
                tag = "Damage_Player";
                break;
        }
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void FixedUpdate()
    {
        // A target picked up in this step starts steering only from the next step.
        if (_targetObj != null)
            RotationTurnningDeltaTime();
        else
        {
            if (CaraMove.instance._targetEnemyGameObject != null)
            {
                _targetObj = CaraMove.instance._targetEnemyGameObject;
            }

        }

        Move();

    }
    protected float GetLeRi()
    {
        // The z of the cross product of the facing direction and the direction to the target. For
        // example, facing (0,1) with the target at (1,0) gives 0*0 - 1*1 = -1, meaning the target
        // is to the right.
        float angle = Vector3.Cross(transform.up, _targetObj.transform.position - transform.position).z;
        return angle;
    }
    protected void RotationTurnningDeltaTime()
    {
        if (isTurnAround)
        {
            // Turns at a fixed rate, for example 360 degrees per second, which is 7.2 degrees per
            // 0.02 s step. Negative turns clockwise; zero counts as left.
            if (GetLeRi() < 0)
            {
                transform.Rotate(Vector3.back * _turnningSpeed * Time.fixedDeltaTime);
            }
            else
            {
                transform.Rotate(Vector3.forward * _turnningSpeed * Time.fixedDeltaTime);
            }
        }
        else
            TurnAround();

    }
    public void StartMove(bool start = true)
    {
        isMoving = start;
    }
    void Move()
    {
        if (isMoving)
        {
            switch (type)
            {
                default:
                    transform.Translate(Vector3.up * _moveSpeed *Time.fixedDeltaTime);
                    break;

                case MissileType.JustFollow:
                    // GetSpeed reads the target's position only when a target is set, and
                    // otherwise keeps the current speed.
                    GetSpeed();
                    if (_moveSpeed > 0)
                    {
                        transform.Translate(Vector3.up * _moveSpeed * Time.fixedDeltaTime);
                        // Between recalculations the speed decays by fixedDeltaTime of itself each
                        // step, for example 2% at 0.02 s.
                        _moveSpeed -= _moveSpeed * Time.fixedDeltaTime;
                    }
                    break;
            }
        }

    }

    void GetSpeed()
    {
        // Recalculates on every 26th step (after 25 increments). Speed is (distance - 3) * 2, so a
        // distance of 8 gives 10 units per second and anything within 3 units gives 0, which stops
        // the missile.
        if (counta >= 25 && _targetObj != null)
        {
            _moveSpeed = (Vector2.Distance(transform.position, _targetObj.transform.position) - 3) * 2;
            if (_moveSpeed < 0)
                _moveSpeed = 0;
            counta = 0;
        }
        else
        {
            counta++;
        }

    }
    public void PlayParticleSystem(int i)
    {
        particleSystems[i].Play();
    }
}
