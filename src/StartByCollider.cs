/*
 * Cycles through BoxCollider2Ds one at a time each physics step until the player enters, then
 * either activates the matching entry of gameObjects or records its index in _area; StartCheck
 * resumes the cycle.
 */
using UnityEngine;

public class StartByCollider : MonoBehaviour
{
    public enum StartType
    {
        setVisible,
        ReportAnyThing
    }
    public StartType startType;
    public BoxCollider2D[] BoxCollider2Ds;
    public GameObject[] gameObjects;
    int i;
    public int _area = 1;
    private bool _if = true;
    int length;
    void Awake()
    {
        length = BoxCollider2Ds.Length;
    }
    void Start()
    {

    }
    void Update()
    {

    }
    void FixedUpdate()
    {
        if (_if)
        {
            NextCollider();
        }

    }
    public void StartCheck()
    {
        _if = true;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (_if && collision.CompareTag("Player"))
        {
            // Clearing _if freezes the cycle, so i stays on the collider enabled at that moment.
            _if = false;
            switch (startType)
            {
                case StartType.setVisible:

                    gameObjects[i].SetActive(true);

                    break;
                case StartType.ReportAnyThing:
                    _area = i;
                    break;
            }

        }
    }
    /// <summary>
    /// With three colliders i runs 1, 2, 0, 1; at 0 the last one is disabled explicitly, and the
    /// index -1 below then throws and is swallowed.
    /// </summary>
    void NextCollider()
    {

        i++;
        if (i == length) i = 0;
        Debug.Log(i);
        BoxCollider2Ds[i].enabled = true;
        if (i == 0)
        {
            BoxCollider2Ds[length - 1].enabled = false;

        }
        try
        {
            BoxCollider2Ds[i - 1].enabled = false;
        }
        catch
        {

        }




    }
}
