/*
 * While a collider stays in this trigger, the first qualifying directional input read from
 * CaraMove picks one of four directions and starts a slide. Starting a slide clears CaraMove's
 * ablemove_ski flag and hides wall, and from then on FixedUpdate moves the player eight units per
 * second along that direction. The fields once, _ableMove and direction carry this state between
 * the trigger callbacks and the physics step. Trigger exit or Reset restores the flag, the wall
 * and the idle state. Footsteps on the player's audioControler are turned off on trigger enter and
 * back on at exit.
 */
using UnityEngine;
using static CaraMove;

public class Ski : MonoBehaviour
{
    /// <summary>
    /// Gate for StartMove: Move clears it when a direction is chosen, and Reset and trigger exit
    /// set it again.
    /// </summary>
    private bool once = true;
    public GameObject wall;
    private GameObject player;
    /// <summary>
    /// When true, MovePlayer translates the player along direction each physics step.
    /// </summary>
    private bool _ableMove = false;
    private float congta0, coungta1;

    private Direction direction = Direction.none;

    void FixedUpdate()
    {
        MovePlayer();
    }

    private void Start()
    {
        // The player comes from the CaraMove singleton, so CaraMove.instance must be set before
        // this Start runs.
        player = CaraMove.instance.player;
    }

    /// <summary>
    /// Restores the same state as a trigger exit, but leaves the footsteps flag unchanged.
    /// </summary>
    public void Reset()
    {
        once = true;
        CaraMove.instance.ablemove_ski = true;
        _ableMove = false;
        wall.SetActive(true);
        direction = Direction.none;
        once = true;
    }

    /// <summary>
    /// Ends the slide and clears direction, so the next stay in the trigger picks a new direction
    /// from fresh input.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        player.GetComponent<audioControler>().ableFootSteps = true;
        CaraMove.instance.ablemove_ski = true;
        _ableMove = false;
        wall.SetActive(true);
        direction = Direction.none;
        once = true;
    }

    /// <summary>
    /// Runs each physics step while inside the trigger; input is checked again until a direction is
    /// chosen.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (once)
            StartMove();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        player.GetComponent<audioControler>().ableFootSteps = false;
    }

    void StartMove()
    {
        switch (CaraMove.instance.controleType)
        {
            case ControleType.mobile:
                // Mobile mode needs exact axis values: only (0,1), (0,-1), (1,0) or (-1,0) start a
                // slide. A value such as 0.5 leaves once true, so the next stay step checks again.
                if (CaraMove.instance.x.Equals(0f))
                {
                    if (1f.Equals(CaraMove.instance.y))
                    {
                        direction = Direction.up;
                        Move();
                    }
                    else if ((-1f).Equals(CaraMove.instance.y))
                    {
                        direction = Direction.down;
                        Move();
                    }
                }
                else if (1f.Equals(CaraMove.instance.x))
                {
                    if (0f.Equals(CaraMove.instance.y))
                    {
                        direction = Direction.right;
                        Move();
                    }
                }
                else if ((-1f).Equals(CaraMove.instance.x))
                {
                    if (0f.Equals(CaraMove.instance.y))
                    {
                        direction = Direction.left;
                        Move();
                    }
                }
                break;

            // Arrow mode picks the larger axis by magnitude, e.g. x = 0.3, y = -0.8 gives down
            // because 0.3 is not greater than 0.8. Ties, including (0,0), go to up or down.
            case ControleType.arrow:
                if (CaraMove.instance.x > 0)
                {
                    if (CaraMove.instance.y > 0)
                    {
                        if (CaraMove.instance.x > CaraMove.instance.y)
                        {
                            direction = Direction.right;
                            Move();
                        }
                        else
                        {
                            direction = Direction.up;
                            Move();
                        }
                    }
                    else
                    {
                        if (CaraMove.instance.x > Mathf.Abs(CaraMove.instance.y))
                        {
                            direction = Direction.right;
                            Move();
                        }
                        else
                        {
                            direction = Direction.down;
                            Move();
                        }
                    }
                }
                else
                {
                    if (CaraMove.instance.y > 0)
                    {
                        if (Mathf.Abs(CaraMove.instance.x) > CaraMove.instance.y)
                        {
                            direction = Direction.left;
                            Move();
                        }
                        else
                        {
                            direction = Direction.up;
                            Move();
                        }
                    }
                    else
                    {
                        if (Mathf.Abs(CaraMove.instance.x) > Mathf.Abs(CaraMove.instance.y))
                        {
                            direction = Direction.left;
                            Move();
                        }
                        else
                        {
                            direction = Direction.down;
                            Move();
                        }
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Clears once so StartMove stops running, clears CaraMove's ablemove_ski flag, hides wall, and
    /// lets MovePlayer start translating.
    /// </summary>
    private void Move()
    {
        once = false;
        CaraMove.instance.ablemove_ski = false;
        wall.SetActive(false);
        _ableMove = true;
    }

    void MovePlayer()
    {
        // Called from FixedUpdate; with direction none the switch matches no case and nothing
        // moves.
        if (_ableMove == true)
        {
            switch (direction)
            {
                case Direction.up:
                    // Eight units per second in world space, e.g. 0.16 per step at a 0.02 fixed
                    // step.
                    player.transform.Translate(Vector3.up * 8 * Time.fixedDeltaTime, Space.World);
                    break;

                case Direction.right:
                    player.transform.Translate(Vector3.right * 8 * Time.fixedDeltaTime, Space.World);
                    break;

                case Direction.down:
                    player.transform.Translate(Vector3.down * 8 * Time.fixedDeltaTime, Space.World);
                    break;

                case Direction.left:
                    player.transform.Translate(Vector3.left * 8 * Time.fixedDeltaTime, Space.World);
                    break;
            }
        }
    }

    /// <summary>
    /// none means no slide direction is chosen; exit and Reset set it back.
    /// </summary>
    private enum Direction
    {
        none,
        up,
        right,
        down,
        left
    }
}
