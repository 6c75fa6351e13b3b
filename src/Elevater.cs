/*
 * Moves an elevator along z when a Player, Finish or Desapair collider enters its trigger. It
 * switches on three objects, waits 1.5 s, swaps which level objects are active, then carries the
 * player with it for 5 s, speeding up for 2.5 s and slowing for 2.5 s. On arrival it snaps both to
 * the exact end z, turns two of the objects off and re-arms the trigger. From the third ride on,
 * each ride reverses direction.
 */
using UnityEngine;

public   class Elevater : MonoBehaviour
{
    //inspector
    private AudioSource audioSource;
    public GameObject[] gameObjects;
    /// <summary>
    /// Counts rides started; Goup reads it before incrementing.
    /// </summary>
    int level = 0;//当前层级
    public GameObject wallAfterEle;
    //statement
    private Vector3 vector;
    bool able = true;
    bool ableconta = false;
    public float deltaZ = -14;//相对移动量
    float counta = 0;
    private float speed;
    private float speed_a;
    private int Uniform;//0-->－a 1-->a 
    //set active
    public GameObject[] level0;
    public GameObject[] level2;
    public GameObject[] level2_wall;
    public GameObject[] level3;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }
    // Update is called once per frame
    void Update()
    {
        Counta();
    }
    public void Goup()
    {
        speed = 0;
        #region set active
        // From level 2 on, deltaZ flips sign before each ride: with -14, rides one and two move by
        // -14, ride three by +14 and ride four by -14 again. Odd levels hide level2_wall and show
        // level3, even levels do the reverse, and each SetActive has its own try so a missing
        // entry skips only itself.
        if (level >= 2)
        {
            deltaZ = -deltaZ;
            if (level % 2 == 1)
            {
                foreach (var item in level2_wall)
                {
                    try
                    {
                        item.SetActive(false);
                    }
                    catch { }
                }
                foreach (var item in level3)
                {
                    try
                    {
                        item.SetActive(true);
                    }
                    catch { }
                }
            }
            if (level % 2 == 0)
            {
                foreach (var item in level2_wall)
                {
                    try
                    {
                        item.SetActive(true);
                    }
                    catch { }
                }
                foreach (var item in level3)
                {
                    try
                    {
                        item.SetActive(false);
                    }
                    catch { }
                }
            }
        }
        else if (level >= 1)
        {
            if (level % 2 == 1)
            {
                foreach (var item in level2_wall)
                {
                    try
                    {
                        item.SetActive(false);
                    }
                    catch { }
                }
                foreach (var item in level3)
                {
                    try
                    {
                        item.SetActive(true);
                    }
                    catch { }
                }
            }
            if (level % 2 == 0)
            {
                foreach (var item in level2_wall)
                {
                    try
                    {
                        item.SetActive(true);
                    }
                    catch { }
                }
                foreach (var item in level3)
                {
                    try
                    {
                        item.SetActive(false);
                    }
                    catch { }
                }
            }
        }
        // On the first ride only, level0 is swapped out for level2 and wallAfterEle is shown.
        if (level == 0)
        {
            foreach (var item in level2)
            {
                try
                {
                    item.SetActive(true);
                }
                catch { }
            }
            foreach (var item in level0)
            {
                try
                {
                    item.SetActive(false);
                }
                catch { }
            }
            wallAfterEle.SetActive(true);
        }
        #endregion
        // Chosen so that 2.5 s of constant acceleration followed by 2.5 s of equal deceleration
        // covers deltaZ. With -14 the rate is -2.24 per s², and each half covers 0.5 × 2.24 × 2.5²
        // = 7.
        speed_a = deltaZ / 2.5f / 2.5f;
        vector = this.transform.position;
        counta = 0;
        ableconta = true;
        level++;
        audioSource.Play();
    }
    void Counta()
    {
        if (ableconta)
        {
            // Uniform 0 marks the accelerating half; at 2.5 s the sign of speed_a flips and the
            // timer restarts. After the second half, the position is snapped to the start plus
            // deltaZ, because frame-by-frame steps only approximate the exact distance.
            if (counta >= 2.5f)
            {
                if (Uniform >= 1)
                {
                    Uniform = 0;
                    able = true;
                    this.transform.position = vector + Vector3.forward * deltaZ;
                    CaraMove.instance.player.transform.position = new Vector3(CaraMove.instance.player.transform.position.x, CaraMove.instance.player.transform.position.y, this.transform.position.z);
                    ableconta = false;
                    counta = 0;
                    //wall
                    gameObjects[0].SetActive(false);
                    gameObjects[2].SetActive(false);
                }
                else
                {
                    Uniform++;
                    counta = 0;
                    speed_a = -speed_a;
                }

            }
            else
            {
                // Speed is applied before it is updated, so each frame moves by the previous
                // frame's speed, and the player takes the same step as the elevator.
                CaraMove.instance.player.transform.Translate(Vector3.forward * Time.deltaTime * speed);
                this.transform.Translate(Vector3.forward * Time.deltaTime * speed);
                speed += speed_a * Time.deltaTime;
                counta += Time.deltaTime;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        //上开始的开关完成提升
        if (able)
        {
            // able blocks new rides until the current one ends, when Counta sets it back; Goup is
            // called by name through Invoke.
            if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
            {
                able = false;
                gameObjects[0].SetActive(true);
                gameObjects[1].SetActive(true);
                gameObjects[2].SetActive(true);
                Invoke("Goup", 1.5f);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        //开关
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            // Only gameObjects[1] follows the occupant leaving; [0] and [2] are turned off on
            // arrival.
            gameObjects[1].SetActive(false);
        }
    }
}
