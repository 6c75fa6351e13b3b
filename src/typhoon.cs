/*
 * Spreads a hit. If this object touched a collider tagged Boss, Crew, Egg, Exploder or Others
 * before being destroyed, it spawns two copies of game[0], turned 30° to each side, with its own
 * damage.
 */
using UnityEngine;

public class typhoon : MonoBehaviour
{
    int damage;
    public GameObject[] game;
    bool y;
    private void Start()
    {
        // The damage is read from the parent's attackEffect, so this object must have a parent
        // with that component.
        damage=transform.parent.GetComponent<attackEffect>().damage;
    }

    // Update is called once per frame
    void Update()
    {

    }
    protected  void  OnTriggerEnter2D(Collider2D collision)
    {
        // Sets a flag on contact without acting. The split waits until OnDestroy.
        switch (collision.tag)
        {
            case "Boss":
                y = true;
                break;
            case "Crew":
                y = true;
                break;
            case "Egg":
                y = true;
                break;
            case "Exploder":
                y = true;
                break;
            case "Others":
                y = true;
                break;
        }
    }
    void NextTyphoon()
    {
       // At a heading of 90°, the copies face 120° and 60°. Each new copy can split again in the
       // same way.
       GameObject game_1= Instantiate(game[0], transform.position, Quaternion.Euler(0, 0, transform.eulerAngles.z + 30));
        game_1.GetComponent<attackEffect>().damage = damage;
        GameObject game_2 = Instantiate(game[0], transform.position, Quaternion.Euler(0, 0, transform.eulerAngles.z - 30));
        game_2.GetComponent<attackEffect>().damage = damage;
    }

    private void OnDestroy()
    {
        if (y)
        {
            NextTyphoon();
        }
    }
}
