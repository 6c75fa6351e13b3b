/*
 * Makes the player's z depth follow their progress across a stair between two anchor objects,
 * sliding linearly from a start depth toward one deltaZ step away. Stairs measures the anchor gap
 * on the chosen axis once in Start, records the player's starting z, and hands each Stairs_points
 * end its fixed depth; it reads the player from CaraMove.instance, which must be set by then.
 * While a tagged collider stays in the trigger, z is rewritten from the fraction of the gap
 * covered. When one enters or leaves an end point, that Stairs_points toggles its wall sets and
 * snaps z to its stored depth.
 */
using UnityEngine;

public class Stairs : MonoBehaviour
{
    public enum xy
    {
        x,
        y
    }

    public xy _xy;
    public GameObject[] games;
    float cameraDistance_start;
    GameObject player;
    float distance;
    public int deltaZ = -14;
    public Stairs_points[] stairs_Points;
    void Start()
    {
        player = CaraMove.instance.player;
        if (_xy == xy.x)
        {
            distance = Mathf.Abs(games[0].transform.position.x - games[1].transform.position.x);
        }
        else
        {
            distance = Mathf.Abs(games[0].transform.position.y - games[1].transform.position.y);
        }


        cameraDistance_start = player.transform.position.z;
        stairs_Points[0].Reset(cameraDistance_start);
        stairs_Points[1].Reset(cameraDistance_start - deltaZ);


    }
    void SetDistance()
    {
        // With distance 10 and the player 4 units from games[0], GetPosition gives 0.4 and z
        // becomes start minus 0.4 times -14, that is start plus 5.6; at the far anchor it reaches
        // start plus 14, the depth given to stairs_Points[1]. The fraction is not clamped, so
        // positions past an anchor push z further.
        player.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, cameraDistance_start - GetPosition() * deltaZ);
    }
    float GetPosition()
    {
        if (_xy == xy.x)
        {
            return Mathf.Abs((player.transform.position.x - games[0].transform.position.x) / (distance));
        }
        else
        {
            return Mathf.Abs((player.transform.position.y - games[0].transform.position.y) / (distance));
        }

    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            SetDistance();
        }
    }
}
public class Stairs_points : MonoBehaviour
{
    float distance;
    public GameObject[] walls_0;
    public GameObject[] wall_1;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            SetDistance();
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            SetDistance();
        }

    }
    void SetDistance()
    {
        foreach (GameObject item in walls_0)
        {
            try
            {
                item.SetActive(false);
            }
            catch
            {

            }
        }
        foreach (GameObject item in wall_1)
        {
            try
            {
                item.SetActive(true);
            }
            catch
            {

            }
        }
        CaraMove.instance.player.transform.position = new Vector3(CaraMove.instance.player.transform.position.x, CaraMove.instance.player.transform.position.y, distance);
    }

    /// <summary>
    /// Depth this end point snaps the player to; it stays 0 until Stairs.Start calls Reset.
    /// </summary>
    public void Reset(float _distancee)
    {
        distance = _distancee;
    }
}
