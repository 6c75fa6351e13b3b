/*
 * In Start, spawns an HP bar prefab under this object: either a full bar for the boss enemy, found
 * by the object name Boss when not assigned, or the player's bar stored on CaraMove.instance.
 */
using UnityEngine;

public class CreatHPbar_Boss : MonoBehaviour
{
    public enum Type
    {
        Boss, Player
    }

    public GameObject GameObject;
    public Type type;
    public enemy boss;

    // Start is called before the first frame update
    private void Start()
    {
        // Failures, such as a missing Boss object, are ignored and leave no bar.
        try
        {
            CreatHPbar();
        }
        catch
        {
        }
    }

    private void CreatHPbar()
    {
        switch (type)
        {
            case Type.Boss:
                var obj = Instantiate(GameObject, transform);
                if (boss == null)
                {
                    boss = GameObject.Find("Boss").GetComponent<enemy>();
                }
                obj.GetComponent<HPbar>().RsetBossHpBar(boss.HP, boss.HP);
                boss._HPbar = obj;
                boss._hpbar = obj.GetComponent<HPbar>();
                break;

            case Type.Player:
                CaraMove.instance._HPbar = Instantiate(GameObject, transform);
                break;
        }
    }
}
