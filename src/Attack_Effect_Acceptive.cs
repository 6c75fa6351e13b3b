/*
 * Pulls targets toward a center object while they stay in this trigger, with the behavior chosen
 * by this object's tag. Damage_Player pulls Crew that is not attacking. Damage_Boss pulls the
 * Player and calls GameControle.Stop for Finish. With acceAfterHit set, a Damage_Player entering
 * attacking Crew, Boss, Egg, Exploder or Others reports that position to
 * CaraMove.Acceptive_talens.
 */
using UnityEngine;

public class Attack_Effect_Acceptive : MonoBehaviour
{
    /// <summary>
    /// Center of the pull; targets are moved toward this object's position.
    /// </summary>
    public GameObject GameObject;
    /// <summary>
    /// Divisor for each pull step; larger values pull more gently.
    /// </summary>
    public float keepAcceptive;
    public bool acceAfterHit;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (acceAfterHit)
        {
            switch (this.tag)
        {
            case "Damage_Player":
                switch (collision.tag)
                {
                    case "Crew":
                        if (collision.GetComponent<Crew>().attacking)
                            CaraMove.instance.Acceptive_talens(collision.transform.position);
                        break;
                    case "Boss":
                        CaraMove.instance.Acceptive_talens(collision.transform.position);
                        break;
                    case "Egg":
                        CaraMove.instance.Acceptive_talens(collision.transform.position);
                        break;
                    case "Exploder":
                        CaraMove.instance.Acceptive_talens(collision.transform.position);
                        break;
                    case "Others":
                        CaraMove.instance.Acceptive_talens(collision.transform.position);
                        break;
                }

                break;
        }
        }

    }

    void OnTriggerStay2D(Collider2D collision)
    {
        switch (this.tag)
        {
            case "Damage_Player":
                switch (collision.tag)
                {
                    case "Crew":
                        if(!collision.GetComponent<Crew>().attacking)
                        Accrptive(collision);
                        break;
                }
                break;
            case "Damage_Boss":
                if (collision.transform.CompareTag("Player"))
                {
                    Accrptive(collision);
                }
                else if (collision.transform.CompareTag("Finish"))
                {
                    // Runs on every physics step while the Finish collider stays inside.
                    GameObject.Find("Scripts").GetComponent<GameControle>().Stop(0.2f);
                }
                break;
        }
    }


    void Accrptive(Collider2D collision)
    {
        try
        {
            if (!collision.GetComponent<enemy>().beProtected)
            {
                // Each stay step closes 1/keepAcceptive of the remaining gap. With keepAcceptive
                // 10 and a target 10 units away, the target moves 1 unit, then 0.9, and so on.
                Vector3 distance = (GameObject.transform.position - collision.transform.position) / this.keepAcceptive;
                collision.transform.position += distance;
            }
        }
        catch
        {
            // Reached when the target has no enemy component, such as the Player, so such targets
            // are always pulled, while protected enemies are not.
            Vector3 distance = (GameObject.transform.position - collision.transform.position) / this.keepAcceptive;
            collision.transform.position += distance;
        }
    }
}
