/*
 * Pushes the parent object straight away from a given object, with speed falling linearly to zero
 * over a set time. It drops a copy of phenix, carrying the parent's damage and critical flag,
 * about every 1.2 units travelled. MoveForward must run first so that game and attack are set.
 */
using UnityEngine;

public class MoveToward : MonoBehaviour
{
    GameObject game;

    float pushCoundDown;
    [HideInInspector]
    public bool ablePush;

    float pushSpeed;
    float pushTime;

    float pushSpeed_a;

    public GameObject phenix;


    attackEffect attack;

    /// <summary>
    /// Starts above the 1.2 threshold, so the first moving step spawns a phenix at once.
    /// </summary>
    float distance = 5;

    private void FixedUpdate()
    {
        PushDetalTime();
    }

    public void MoveForward(GameObject start,float duration,float speed)
    {
        game = transform.parent.gameObject;

        // Up points at start, so translating along local down moves the object directly away from
        // it.
        game.transform.up = start.transform.position - game.transform.position;

        attack = game.GetComponent<attackEffect>();

        Push(speed, duration);
    }


    public void Push(float speed, float time)
    {
        pushTime = time;
        pushSpeed = speed;

        // Deceleration that reaches zero speed at the end: speed 10 over 0.5 s gives 20 per
        // second, or 0.4 lost per 0.02 s step.
        pushSpeed_a = (float)pushSpeed / time;

        pushCoundDown = 0;

        ablePush = true;
    }

    void PushDetalTime()
    {
        if (ablePush)
        {
            if (pushCoundDown >= pushTime)
            {
                ablePush = false;
                return;
            }
            game.transform.Translate(Vector3.down * pushSpeed * Time.fixedDeltaTime);
            distance += pushSpeed * Time.fixedDeltaTime;

            if (distance >= 1.2f)
            {
                distance = 0;
                Creatphenix();
            }
            pushCoundDown += Time.fixedDeltaTime;
            pushSpeed -= pushSpeed_a * Time.fixedDeltaTime;
        }
    }

    void Creatphenix()
    {
        GameObject _phenix = Instantiate(phenix, game.transform.position, game.transform.rotation);
        var a = _phenix.GetComponent<attackEffect>();

        a.damage = attack.damage;
        a._ifCritical = attack._ifCritical;
    }


}
