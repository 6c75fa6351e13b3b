using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stage bookkeeping on the root object "Scripts": the stage clock, damage taken and dealt, cards
/// cast, the global hit-stop, the fail results and the settlement buttons.
/// </summary>
public class GameControle : MonoBehaviour
{
    public static GameControle instance;

    /// <summary>
    /// The settlement screen, switched on by ChangeScene_NotClear.
    /// </summary>
    public SettleControle settle;

    /// <summary>
    /// Whole seconds of stage time, and the same as text for the settlement time row.
    /// </summary>
    [HideInInspector]
    public int _second;
    [HideInInspector]
    public string _clearTimes = "0";
    /// <summary>
    /// Damage the hero took.
    /// </summary>
    [HideInInspector]
    public int _damage;
    /// <summary>
    /// Damage dealt, the DPS view (option 6).
    /// </summary>
    [HideInInspector]
    public int _damage_boss;

    private int _active;
    private float _time;
    private bool _clock = true;

    private void Awake()
    {
        instance = this;
        // A pause held when the last scene was left does not carry into this one.
        HandUp.paused = false;
    }

    private void Update()
    {
        if (_clock)
        {
            _time += Time.deltaTime;
            _second = (int)_time;
            _clearTimes = _second.ToString();
        }
    }

    /// <summary>
    /// Hit-stop: time stands still for this many real seconds.
    /// </summary>
    public void Stop(float seconds)
    {
        StartCoroutine(stop(seconds));
    }

    IEnumerator stop(float seconds)
    {
        Time.timeScale = 0;
        yield return new WaitForSecondsRealtime(seconds);
        // A pause that HandUp holds is left for its Resume to end.
        if (!HandUp.paused)
            Time.timeScale = 1;
    }

    public void Behurt(int damage)
    {
        _damage += damage;
    }

    public string GetHurtAmout()
    {
        return _damage.ToString();
    }

    public void Behurt_boss(int damage, bool scDamage)
    {
        _damage_boss += damage;
    }

    /// <summary>
    /// Counts each card cast, whatever the slot.
    /// </summary>
    public void SpellStop(int slot)
    {
        _active++;
    }

    public int GetActive()
    {
        return _active;
    }

    /// <summary>
    /// The hero died: after delay seconds of the death effect the fail results show. With stopClock
    /// the survival time is kept as it is now.
    /// </summary>
    public void ChangeScene_NotClear(int delay, bool stopClock)
    {
        if (stopClock)
            _clock = false;
        StartCoroutine(notClear(delay));
    }

    IEnumerator notClear(int delay)
    {
        yield return new WaitForSeconds(delay);
        settle._isclear = false;
        settle.gameObject.SetActive(true);
    }

    /// <summary>
    /// The title menu is build index 0; stages are 2 to 16.
    /// </summary>
    public void SaveAndQuit_forButton()
    {
        LoadScene(0);
    }

    public void SaveAndQuit_Fail_forButton()
    {
        LoadScene(0);
    }

    public void Retry_Fail_forButton()
    {
        LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    void LoadScene(int buildIndex)
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(buildIndex);
    }
}
