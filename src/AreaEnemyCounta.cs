/*
 * Runs an arena encounter. Entering its trigger starts battle music, raises the walls, activates
 * the enemies placed as direct children and moves chosen scenery away. Each call to CheckEnmeys
 * drops gold and counts one kill. When the current group is cleared, it activates the next
 * enemyWaves group; after the last group it plays the end music, reveals chosen objects and
 * destroys the waves, the walls and itself. Start must run first, because it builds the lists and
 * per-wave corrections the counting relies on.
 */
using System.Collections.Generic;
using UnityEngine;

public class AreaEnemyCounta : MonoBehaviour
{

    /// <summary>
    /// The numeric value of each member is passed to BgmControle.ChangeBgm, so reordering or
    /// inserting members changes which track plays.
    /// </summary>
    public enum BGM
    {
        none,
        wind,
        raid,
        metal,
        night,
        battle
    }
    public BGM bGM_start = BGM.battle;
    public BGM bgm_end = BGM.wind;
    public GameObject CameraFollow;
    public GameObject CarameLock;
    public GameObject walls;
    private bool once = true;
    public GameObject[] enemyWaves;
    private List<List<GameObject>> gameObjects;
    private List<GameObject> objects;
    /// <summary>
    /// Per-wave correction added to the wave's kill target; it drops by one for each child whose
    /// WhenDestroy hookup threw.
    /// </summary>
    private int[] enemySubs;
    private int enemys_counta;
    private int wavecounta = 0;
    /// <summary>
    /// Kills needed to clear the current group: first the number of direct children, then each
    /// wave's size plus its correction.
    /// </summary>
    private int enemysCount;
    public bool addWhenDestroy = true;
    private List<GameObject> stars;
    public GameObject _gold;
    public GameObject[] hideObjsBefourBattle;
    public GameObject[] visibleObjsAfterBattle;
    // Start is called before the first frame update
    void Start()
    {
        this.objects = new List<GameObject>();
        // 定义循环体
        foreach (Transform child in transform)
        {
            this.objects.Add(child.gameObject);
            if (this.addWhenDestroy)
            {
                child.gameObject.AddComponent<WhenDestroy>().ResetAreaEnemy(this);
            }
        }
        this.enemysCount = this.objects.Count;
        if (this.enemyWaves.Length != 0)
        {
            this.gameObjects = new List<List<GameObject>>();
            this.enemySubs = new int[this.enemyWaves.Length];
            for (int i = 0; i < this.enemyWaves.Length; i++)
            {
                this.gameObjects.Add(new List<GameObject>());
                // 定义循环体
                foreach (Transform child in this.enemyWaves[i].transform)
                {
                    this.gameObjects[i].Add(child.gameObject);
                    if (this.addWhenDestroy)
                    {
                        try
                        {
                            child.gameObject.AddComponent<WhenDestroy>().ResetAreaEnemy(this);
                        }
                        catch
                        {
                            // A wave child that cannot take the hookup lowers that wave's target
                            // by one. For example, a wave of 5 with one failure needs only 4
                            // kills.
                            this.enemySubs[i]--;
                        }
                    }
                }
            }
        }
        this.stars = new List<GameObject>();
    }
    public void CheckEnmeys(int points, Vector3 vector3)
    {
        // Each call counts as one kill, whichever group the enemy belonged to.
        this.enemys_counta +=1;
        CreatGold(points, vector3);

        if (this.enemyWaves.Length != 0)
        {
             if (this.enemys_counta >= this.enemysCount && this.once)
            {
                this.enemys_counta = 0;
                if (this.wavecounta < this.enemyWaves.Length)
                {
                    foreach (GameObject gameObject in this.gameObjects[this.wavecounta])
                    {
                        gameObject.SetActive(true);
                    }
                    // Worked case with 4 children and waves of 3 and 5. Four kills start wave 0
                    // with a target of 3, three more start wave 1 with a target of 5, and five
                    // more reach the else branch because wavecounta now equals the number of
                    // waves.
                    this.enemysCount = this.gameObjects[this.wavecounta].Count + this.enemySubs[this.wavecounta];
                    this.wavecounta += 1;
                }
                else
                {
                    BgmControle.instance.ChangeBgm((int)this.bgm_end);
                    if (this.visibleObjsAfterBattle != null)
                    {
                        foreach (GameObject gameObject in this.visibleObjsAfterBattle)
                        {
                            gameObject.SetActive(true);
                        }
                    }
                    foreach (GameObject gameObject in this.enemyWaves)
                    {
                        Destroy(gameObject);
                    }
                    Destroy(this.walls);
                    Destroy(this.gameObject);
                }

            }
        }
        else
        {
            if (this.enemys_counta >= this.objects.Count)
            {
                BgmControle.instance.ChangeBgm((int)this.bgm_end);
                if (this.visibleObjsAfterBattle != null)
                {
                    foreach (GameObject gameObject in this.visibleObjsAfterBattle)
                    {
                        gameObject.SetActive(true);
                    }
                }
                foreach (GameObject gameObject in this.enemyWaves)
                {
                    Destroy(gameObject);
                }
                Destroy(this.walls);
                Destroy(this.gameObject);
            }
        }
    }

    private void CreatGold(int points, Vector3 vector3)
    {
        print("this enemy has glod"+points);
        // Splits points into pickups of 100 plus one for the remainder, using integer division:
        // 250 gives two of 100 and one of 50, while 0 gives none.
        for (int i=0;i< points / 100; i++)
        {
            // Each pickup lands at a random offset of up to one unit on x and y around the given
            // position, keeping its z.
            GameObject game = Instantiate(this._gold, new Vector3(vector3.x + Random.Range(-1f,1f), vector3.y + Random.Range(-1f, 1f), vector3.z), Quaternion.Euler(Vector3.zero));
            game.GetComponent<MoveToParent>().glod = 100;
            this.stars.Add(game);
        }
        if (points % 100 != 0)
        {
            GameObject game = Instantiate(this._gold, new Vector3(vector3.x + Random.Range(-1f, 1f), vector3.y + Random.Range(-1f, 1f), vector3.z), Quaternion.Euler(Vector3.zero));
            game.GetComponent<MoveToParent>().glod = points % 100;
            this.stars.Add(game);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")|| collision.CompareTag("Finish")||collision.CompareTag("Desapair"))
        {
            BgmControle.instance.ChangeBgm((int)this.bGM_start);
            if (this.hideObjsBefourBattle!=null)
            {
                foreach (GameObject gameObject in this.hideObjsBefourBattle)
                {
                    // Mirrors each object's local position and pushes it 1000 units back on z; for
                    // example (2, 3, 0) becomes (-2, -3, -1000).
                    gameObject.transform.localPosition = - gameObject.transform.localPosition - Vector3.forward*1000;
                }
            }
            this.walls.SetActive(true);
            // 定义循环体
            foreach (GameObject child in this.objects)
            {
                // A child destroyed before the trigger would throw here, and the catch lets the
                // remaining children still activate.
                try
                {
                    child.SetActive(true);
                }
                catch
                {
                }
            } 
            // Disabling this area's box trigger makes the start sequence run only once.
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }


}
