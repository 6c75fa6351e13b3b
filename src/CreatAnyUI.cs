/*
 * Adds UI to its host object. In Start it can spawn a marker above the object and an HP bar wired
 * to the parent's CaraMove or enemy. When _clock is set, Awake records slot positions that
 * SetClocks later uses to place timed skill countdown icons. GameObject[0] is the bar or marker
 * prefab and GameObject[1] the clock prefab.
 */
using UnityEngine;

public class CreatAnyUI : MonoBehaviour
{
    public enum Type
    {
        none, damagePlus
    }

    public GameObject[] GameObject;
    public bool _hpBar = true;
    public float height = 1;
    public bool _clock;
    public Type type;
    /// <summary>
    /// Clock slot positions: index 0 is this object's own localPosition, and the rest follow the
    /// GetComponentsInChildren order.
    /// </summary>
    private Vector3[] _vector3;
    private GameObject objects;

    private void Awake()
    {
        if (_clock)
        {
            _vector3 = GetLocation();
        }
    }

    // Start is called before the first frame update
    private void Start()
    {
        Reset();
        if (_hpBar)
            CreatHPbar();
    }

    private void CreatHPbar()
    {
        var obj = Instantiate(GameObject[0], transform);
        try
        {
            // Player path; if the parent has no CaraMove the access throws, and the enemy path
            // sets a full bar from the enemy's HP.
            obj.GetComponent<HPbar>()._HP = CaraMove.instance.HP;
            obj.GetComponent<HPbar>()._HPnow = transform.parent.GetComponent<CaraMove>().InfactHP;
        }
        catch
        {
            var target = transform.parent.GetComponent<enemy>();
            obj.GetComponent<HPbar>().SetHPs(target.HP, target.HP, false);
        }

        try
        {
            transform.parent.GetComponent<CaraMove>()._HPbar = obj;
            transform.parent.GetComponent<CaraMove>()._hpbar = obj.GetComponent<HPbar>();
        }
        catch
        {
            transform.parent.GetComponent<enemy>()._HPbar = obj;
            transform.parent.GetComponent<enemy>()._hpbar = obj.GetComponent<HPbar>();
        }
    }

    private Vector3[] GetLocation()
    {
        var vectors = new Vector3[transform.childCount + 1];
        Transform[] children = GetComponentsInChildren<Transform>();
        for (int i = 0; i < transform.childCount + 1; i++)
        {
            vectors[i] = children[i].localPosition;
        }
        return vectors;
    }

    public void DeleteLastClock()
    {
        // Unity's null check also skips a clock that its timer has already destroyed.
        if (objects != null)
            Destroy(objects);
    }

    /// <summary>
    /// Needs _clock so that _vector3 exists. Only the latest clock is kept in objects, and each
    /// clock removes itself after time seconds.
    /// </summary>
    public void SetClocks(int positionArray, float time, string skillName)
    {
        objects = Instantiate(GameObject[1], transform);
        objects.transform.localPosition = _vector3[positionArray];
        var clock = objects.GetComponent<iconCoundDown>();
        clock.coundDown = time;
        clock._skillName = skillName;
        Destroy(objects, time);
    }

    private void Reset()
    {
        switch (type)
        {
            case Type.damagePlus:
                var objects = Instantiate(GameObject[0], transform);
                objects.transform.localPosition = Vector3.up * height;
                break;
        }
    }
}
