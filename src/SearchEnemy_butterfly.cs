/*
 * Acts as a one-shot sensor for a MissileLaunch. The first collider tagged Boss, Crew, Egg or
 * Others that enters its trigger is passed to AutoFire, and then the sensor object destroys
 * itself.
 */
using UnityEngine;

public class SearchEnemy_butterfly : MonoBehaviour
{
    bool once = true;
    public MissileLaunch butterfly;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Destroy takes effect only at the end of the frame, so several triggers can still arrive
        // in that frame; the once flag lets only the first of them fire.
        if (once)
        {
            switch (collision.tag)
            {
                case "Boss":
                    Test(collision.gameObject);
                    break;
                case "Crew":
                    Test(collision.gameObject);
                    break;
                case "Egg":
                    Test(collision.gameObject);
                    break;
                case "Others":
                    Test(collision.gameObject);
                    break;
            }
        }
    }
    /// <summary>
    /// Every accepted tag ends here. Clearing once before the call keeps later triggers in the same
    /// frame from firing again.
    /// </summary>
    void Test(GameObject collision)
    {
        once = false;
        butterfly.AutoFire(collision);
        Destroy(gameObject);
    }
}
