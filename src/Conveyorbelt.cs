/*
 * Moves objects on a belt trigger a fixed distance each frame in one of four directions. Trigger
 * enter and exit messages build the list of carried colliders and switch the able flag. Update
 * moves that list only while able is true. The first Player, Finish or Desapair collider to enter
 * also turns the belt animation on.
 */
using System.Collections.Generic;
using UnityEngine;

public class Conveyorbelt : MonoBehaviour
{
    public enum Drection
    {
        up,
        down,
        left,
        right
    }

    public Animator animator;

    public float speed = 2.5f;
    public Drection drection = Drection.right;

    /// <summary>
    /// These are the colliders being carried. Exploder colliders leave the list on exit, but the
    /// single player-type collider that was added stays in it.
    /// </summary>
    List<Collider2D> gameObjects;

    /// <summary>
    /// The first Player, Finish or Desapair entry clears this flag and nothing sets it back, so
    /// only that one collider is ever added and the animator is enabled once.
    /// </summary>
    bool player = true;
    bool able;


    private void Awake()
    {
        gameObjects = new List<Collider2D>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "Player":
                if (player)
                {
                    player = false;
                    animator.enabled = true;
                    gameObjects.Add(collision);
                }
                
                // Any entry of these tags, first or not, starts the belt, and any exit of them
                // stops it for every carried collider, Exploders included.
                able = true;
                break;
            case "Finish":
                if (player)
                {
                    player = false;
                    animator.enabled = true;
                    gameObjects.Add(collision);
                }
                
                able = true;
                break;
            case "Desapair":
                if (player)
                {
                    player = false;
                    animator.enabled = true;
                    gameObjects.Add(collision);
                }
                
                able = true;
                break;
            case "Exploder":
                gameObjects.Add(collision);
                break;
            default:
                break;
        }

    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Exploder"))
        {
            gameObjects.Remove(collision);
        }
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            able = false;
        }
    }

    private void Update()
    {
        Move();
    }

    void Move()
    {
        if (able)
        {
            // Walks backward so RemoveAt does not shift entries still to be checked; destroyed
            // Unity objects compare equal to null.
            for (int i = gameObjects.Count - 1; i >= 0; i--)
            {
                if (gameObjects[i] == null)
                {
                    gameObjects.RemoveAt(i);
                }
            }
            try
            {

                // Each frame adds direction times speed times frame time, e.g. right at speed 2.5
                // with a 0.02 s frame moves 0.05 units. Any exception ends the rest of that
                // frame's moves and is discarded.
                foreach (var item in gameObjects)
                {
                    switch (drection)
                    {
                        case Drection.up:
                            item.transform.position += Vector3.up * speed * Time.deltaTime;
                            break;
                        case Drection.down:
                            item.transform.position += Vector3.down * speed * Time.deltaTime;
                            break;
                        case Drection.left:
                            item.transform.position += Vector3.left * speed * Time.deltaTime;
                            break;
                        case Drection.right:
                            item.transform.position += Vector3.right * speed * Time.deltaTime;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {

            }
            

        }
            
    }
}
