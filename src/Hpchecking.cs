/*
 * Spawns an effect at one of two marker positions as the enemy on this object loses real HP.
 * loc[0] fires once the HP drops below two thirds of its starting value, and loc[1] once it drops
 * below a tenth. Each marker fires at most once, and any marker that has not fired by OnDestroy
 * fires then.
 */
using UnityEngine;

public class Hpchecking : MonoBehaviour
{
    public GameObject[] loc;
    public GameObject effeck;
    int hp_0;
    enemy _enemy;

    bool m1 = true, m2 = true;

    void Start()
    {
        hp_0 = GetComponent<enemy>().HP;
        _enemy = GetComponent<enemy>();
    }

    // Update is called once per frame
    void Update()
    {
        CheckHp();
    }
    void Creat(Vector3 loction)
    {
        Instantiate(effeck, loction, Quaternion.Euler(Vector3.zero));
    }
    void CheckHp()
    {
        // The lower threshold is checked first, and each branch returns, so at most one effect
        // spawns per frame. For example, with hp_0 300 a hit down to 20 spawns at loc[1] this
        // frame and at loc[0] the next.
        if(_enemy.InfactHP<(hp_0/10)&&m2)
        {
            m2 = false;
            Creat(loc[1].transform.position);
            return;
        }
        if (_enemy.InfactHP < (hp_0 * 2 / 3)&&m1)
        {
            m1 = false;
            Creat(loc[0].transform.position);
            return;
        }
    }
    private void OnDestroy()
    {
        if (m1)
        {
            Creat(loc[0].transform.position);
        }
        if (m2)
        {
            Creat(loc[1].transform.position);
        }
    }
}
