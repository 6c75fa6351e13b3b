/*
 * Turns this object every frame so that its up axis points toward, or away from, a target object.
 * Start picks the target from instatia (a boss light found by path, or the player) or turns on
 * arrow toggling for locking. Rotation begins when _if is set, either by openStart or by a
 * StartLock call. Exceptions in Update are counted, and the component disables itself after more
 * than ten.
 */
using UnityEngine;

public class TurnAround1 : MonoBehaviour
{
    public bool openStart;
    public GameObject TargetObj;
    /// <summary>
    /// Cached copy of TargetObj's position, refreshed at the start of each T call.
    /// </summary>
    private Vector3 Target;
    bool _if;
    /// <summary>
    /// Counts the frames in which TurnAound threw.
    /// </summary>
    int congta;
    public enum Direction
    {
        up, down
    }
    public Direction direction = Direction.down;
    public Instatia instatia;
    public enum Instatia
    {
        tractor_light1,
        tractor_light2,
        Play,
        locking,
        none,
        autoSearch
    }
    [Header("locking")]
    public Collider2D collider2;
    public GameObject _arrow;
    bool anbleArrow;

    void Start()
    {
        Insitatiate();
        if (openStart)
        {
            StartLock();
        }
    }

    // Update is called once per frame
    void Update()
    {
        try
        {
            TurnAound();
        }
        catch
        {
            congta++;
            if (congta > 10)
            {
                // On the eleventh failure the component stops updating. A missing or destroyed
                // target does not keep throwing every frame.
                GetComponent<TurnAround1>().enabled = false;
            }
        }
    }
    void TurnAound()
    {

        if (_if)
        {
            T();
        }
    }
    /// <summary>
    /// up aims the object at Target, and down aims it directly away. If TargetObj is null,
    /// ResetTargetVector throws, and Update's counter catches that.
    /// </summary>
    void T()
    {
        ResetTargetVector();
        switch (direction)
        {
            case Direction.up:
                transform.up = Target - transform.position;
                break;
            case Direction.down:
                transform.up = transform.position - Target;
                break;
        }
    }
    /// <summary>
    /// Rotates at once so there is no one-frame lag, and then keeps tracking in Update.
    /// </summary>
    public void StartLock(GameObject targ)
    {
        TargetObj = targ;
        T();
        _if = true;
    }
    public void StartLock(Vector3 vector)
    {
        // A new empty GameObject is created at the point and serves as a fixed target on each
        // call.
        GameObject targ = new GameObject();
        targ.transform.position = vector;
        TargetObj = targ;

        T();
        _if = true;
    }
    public void StartLock()
    {
        _if = true;
    }
    public void ResetTargetVector()
    {
        Target = TargetObj.transform.position;
    }
    private void GetLights_1()
    {
        try
        {
            // GameObject.Find returns null when nothing matches the path. A missing light then
            // shows up as exceptions in Update, not in this catch.
            TargetObj = GameObject.Find("Boss/light/Point Light_1");
        }
        catch
        {
            GetComponent<TurnAround1>().enabled = false;
        }
    }
    private void GetLights_2()
    {
        try
        {
            TargetObj = GameObject.Find("Boss/light/Point Light_2");
        }
        catch
        {
            GetComponent<TurnAround1>().enabled = false;
        }
    }
    private void GetPlay()
    {
        try
        {
            TargetObj = CaraMove.instance.player;
        }
        catch
        {
            GetComponent<TurnAround1>().enabled = false;
        }
    }
    void Insitatiate()
    {
        switch (instatia)
        {
            case Instatia.tractor_light1:
                GetLights_1();
                break;
            case Instatia.tractor_light2:
                GetLights_2();
                break;
            case Instatia.Play:
                GetPlay();
                break;
            case Instatia.locking:
                // Only locking enables the trigger handlers below. The other Instatia values never
                // toggle the arrow.
                anbleArrow = true;
                break;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Colliders with the same tag as this object are ignored. Any other tag hides the arrow on
        // entry and shows it again on exit.
        if (anbleArrow && transform.tag != collision.tag)
        {
            try
            {
                _arrow.SetActive(false);
            }
            catch { }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (anbleArrow && transform.tag != collision.tag)
        {
            try
            {
                _arrow.SetActive(true);
            }
            catch { }
        }
    }
}
