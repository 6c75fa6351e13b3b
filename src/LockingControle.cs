/*
 * Links this object and the object named "Player" with a pair of arrow prefabs. In Play mode,
 * Start finds the player and, if it exists, spawns arrows[1] at the player pointed at this object
 * and arrows[0] here pointed at the player. Each arrow follows the object it was spawned on. Both
 * arrows are destroyed with this object.
 */
using UnityEngine;

public class LockingControle : MonoBehaviour
{
    public GameObject[] arrows;
    public GameObject TargetObj;
    public Instatia instatia;

    public enum Instatia
    {
        Play,
        none
    }
    GameObject go_0, go_1;
    // Start is called before the first frame update
    void Start()
    {       
        Insitatiate();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void GetPlay()
    {
        try
        {
            TargetObj = GameObject.Find("Player");
            // With no player found, this component is disabled and no arrows are spawned.
            if (TargetObj == null) GetComponent<LockingControle>().enabled = false;
        }
        catch
        {
            GetComponent<LockingControle>().enabled = false;
        }
    }
    void Insitatiate()
    {
        // The none mode spawns nothing.
        switch (instatia)
        {
            case Instatia.Play:
                GetPlay();
                if (TargetObj != null) ResetArrow();
                break;
        }
    }
    void ResetArrow()
    {
        go_0=Instantiate(arrows[1], TargetObj.transform.position,Quaternion.Euler(0,0,0));
        go_0.GetComponent<TurnAround1>().StartLock(gameObject);
        go_0.GetComponent<Follow>()._gameobjectBornThis=TargetObj;
        go_1 = Instantiate(arrows[0], transform.position, Quaternion.Euler(0, 0, 0));
        go_1.GetComponent<TurnAround1>().StartLock(TargetObj);
        go_1.GetComponent<Follow>()._gameobjectBornThis = gameObject;
    }

    private void OnDestroy()
    {
        Destroy(go_0);
        Destroy(go_1);
    }
}
