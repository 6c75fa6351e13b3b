/*
 * Runs a role-specific special effect for a spawned attack object. StartCounta sets number_role,
 * which defaults to 100, meaning no role. Trigger enters and exits with five enemy-like tags
 * either count hits or call Role at once. OnDestroy calls Role for roles that act when the object
 * ends, some depending on the hit count. The flag m makes most paths fire only once, and Role
 * switches on the same number to call CaraMove.instance or spawn local objects, catching and
 * logging any exception.
 */
using UnityEngine;

public class CountaOnTrigger : MonoBehaviour
{
    /// <summary>
    /// One-shot guard, cleared just before Role on every guarded path so those roles fire at most
    /// once per object; roles 9 and 12 in OnDestroy and role 13 on enter call Role without it.
    /// </summary>
    bool m = true;
    /// <summary>
    /// Prefabs spawned by Role: for role 10, index 0 gets a damage value and index 1 is spawned
    /// beside it; for role 12 every entry is spawned and must carry a CountaOnTrigger.
    /// </summary>
    public GameObject[] DestroyGO;
    private MissileLaunch missle;
    private attackEffect _attackEffect;
    /// <summary>
    /// Hits counted on trigger enter; compared with thresholds for roles 0, 10, 11 and 14 and
    /// passed to Shreaten_Role for role 9.
    /// </summary>
    private int _counta;
    public bool _able_BlackHole;
    public bool _able_Tama;
    public bool _able_Musoutensei;
    /// <summary>
    /// Number of role 13 slowdowns applied so far; Role stops applying them at 5.
    /// </summary>
    private int _tamaCounta;
    private float _speedAttenuation = 1;
    /// <summary>
    /// At 100 or more the object does nothing; values below 100 index CaraMove.instance.RoleAble.
    /// </summary>
    public int number_role = 100;
    /// <summary>
    /// HP gap that role 12 must exceed before it splits; each spawned copy gets this value raised
    /// by _limitPlus percent.
    /// </summary>
    public int _damageLimit = 1000;
    public int _limitPlus = 50;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The number_role < 100 test runs first, so RoleAble is never indexed with the default
        // 100; the role must also be enabled in RoleAble.
        if (number_role < 100 && CaraMove.instance.RoleAble[number_role])
        {
            if (collision.CompareTag("Egg") || collision.CompareTag("Boss") || collision.CompareTag("Crew") || collision.CompareTag("Others") || collision.CompareTag("Exploder"))
            {
                switch (number_role)
                {
                    // Roles 0, 9 and 10 only count here; OnDestroy decides what happens from the
                    // count.
                    case 0:
                        _counta++;
                        break;

                    case 1:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 8:
                        break;

                    case 12:
                        break;

                    case 2:
                        _counta++;
                        break;

                    // Roles 7 and 15 fire on the first qualifying hit.
                    case 7:
                        if (m)
                        {
                            m = false;
                            Role();
                        }

                        break;

                    case 9:
                        _counta++;
                        break;

                    case 10:
                        _counta++;
                        break;

                    // Fires on the tenth hit, when _counta goes from 9 to 10; m stops later hits
                    // from firing again.
                    case 11:
                        _counta++;
                        if (_counta >= 10 && m)
                        {
                            m = false; Role();
                        }
                        break;

                    // Calls Role on every hit while _able_Tama is set; Role itself stops slowing
                    // after five calls.
                    case 13:
                        if (_able_Tama)
                        {
                            Role();
                        }
                        break;

                    // Fires once, on the fourth hit.
                    case 14:
                        _counta++;
                        Debug.Log("-><color=#00EEEE>_bear_Role _counta=" + _counta + "</color>");
                        if (_counta >= 4 && m)
                        {
                            Debug.Log("-><color=#00EEEE>_bear_Role yes</color>");
                            m = false; Role();
                        }
                        break;

                    case 15:
                        if (m)
                        {
                            m = false; Role();
                        }
                        break;
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Role 1 fires when a target leaves the trigger. The gate checks RoleAble[1] rather than
        // number_role, so only the switch below limits this to role 1.
        if (CaraMove.instance.RoleAble[1])
        {
            if (collision.CompareTag("Egg") || collision.CompareTag("Boss") || collision.CompareTag("Crew") || collision.CompareTag("Others") || collision.CompareTag("Exploder"))
            {
                switch (number_role)
                {
                    case 1:
                        if (m)
                        {
                            m = false;
                            Role();
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Sets the role number that the trigger handlers, Role and OnDestroy switch on.
    /// </summary>
    public void StartCounta(int number, int counta)
    {
        number_role = number;
    }

    private void Role()
    {
        // Any exception inside, such as a missing CaraMove.instance or component, is caught and
        // only logged, so a failed role does not break the trigger or destroy callback.
        try
        {
            switch (number_role)
            {
                case 0:
                    CaraMove.instance.Wave_Role();
                    break;

                case 1:
                    if (_attackEffect == null)
                    {
                        _attackEffect = GetComponent<attackEffect>();
                    }

                    // The launcher is fetched and set up only once: it copies damage and the
                    // critical flag, turns knockback on, and stores a non-positive _bearRole as 0.
                    // Later calls reuse it and launch two missiles with the opposite arguments 7.5
                    // and -7.5.
                    if (missle == null)
                    {
                        missle = gameObject.GetComponent<MissileLaunch>();
                        missle.damage = _attackEffect.damage;
                        missle._ifCritical = _attackEffect._ifCritical;
                        missle._ifBeatBack = true;
                        missle._ifBeatFly = false;
                        if (_attackEffect._bearRole > 0)
                        {
                            missle._bearRole = _attackEffect._bearRole;
                        }
                        else
                        {
                            missle._bearRole = 0;
                        }
                    }
                    missle.CreatMissile(7.5f);
                    missle.CreatMissile(-7.5f);
                    break;

                case 7:
                    CaraMove.instance.Boom_Role();
                    break;

                case 9:
                    CaraMove.instance.Shreaten_Role(_counta);
                    break;

                case 10:
                    if (_able_BlackHole)
                    {
                        // The spawned copy gets a third of this object's damage, so 90 becomes 30.
                        GameObject GO = Instantiate(DestroyGO[0], transform.position, transform.rotation);
                        GO.GetComponent<attackEffect>().damage = GetComponent<attackEffect>().damage / 3;
                        Instantiate(DestroyGO[1], transform.position, transform.rotation);
                    }
                    break;

                case 11:
                    CaraMove.instance.Phoenix_Role();
                    break;

                case 12:
                    // Splits only when the recorded HP gap exceeds the limit. Each copy's limit
                    // grows by _limitPlus percent, multiplied before dividing: 1000 with 50 gives
                    // 1000 + 50000/100 = 1500, then 2250, so every generation needs a larger gap.
                    if (_able_Musoutensei && gameObject.GetComponent<DamageCount>().HP_Gap > _damageLimit)
                    {
                        Debug.Log("-><color=#00EEEE>HP_Gap=" + gameObject.GetComponent<DamageCount>().HP_Gap + "</color>");
                        foreach (GameObject GO in DestroyGO)
                        {
                            CountaOnTrigger countaOn = Instantiate(GO, gameObject.transform.parent).GetComponent<CountaOnTrigger>();
                            countaOn._damageLimit = _damageLimit + _damageLimit * _limitPlus / 100;
                            countaOn._able_Musoutensei = _able_Musoutensei;
                        }
                    }
                    break;

                case 13:
                    // Each of the first five calls lowers the HomingMissile speed by
                    // _speedAttenuation halved at each step: with 1 that is 1, 0.5, 0.25, 0.125
                    // and 0.0625, a total of 1.9375.
                    if (_tamaCounta < 5)
                    {
                        gameObject.GetComponent<HomingMissile>()._moveSpeed -= _speedAttenuation / Mathf.Pow(2, _tamaCounta);
                        _tamaCounta++;
                    }
                    break;

                case 14:
                    CaraMove.instance.Counta_Bear_Role();
                    break;

                case 15:
                    CaraMove.instance.Counta_SevenFlash_Role();
                    break;
            }
        }
        catch
        {
            Debug.Log("didnot find Player");
        }

    }

    private void OnDestroy()
    {
        if (number_role < 100)
        {
            switch (number_role)
            {
                // Role 0 fires only if the object ends without ever being hit.
                case 0:
                    if (_counta <= 0 && m)
                    {
                        m = false; Role();
                    }
                    break;
                case 1:
                case 11:
                    break;
                case 2:
                    if (m)
                    {
                        m = false; Role();
                    }
                    break;
                // Role 9 reports the hit count on every destroy, with no m guard.
                case 9:
                    Role();
                    break;
                // Role 10 needs at least 8 hits.
                case 10:
                    if (_counta >= 8 && m)
                    {
                        m = false; Role();
                    }
                    break;
                // Role 12 always tries to split; Role checks _able_Musoutensei and the HP gap.
                case 12:
                    Role();
                    break;
            }
        }
    }
}
