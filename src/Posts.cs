/*
 * Drives a set of posts toward this object's position and then back to their start markers, in a
 * loop stepped in FixedUpdate. On contact it spawns the effect and attack objects and shakes the
 * posts. At each end it pauses for keepingTime through waitime before moving the other way.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class Posts : MonoBehaviour
{
    public float duration = 2.5f;//時間　長い地の速さの調整
    public float keepingTime = 0.5f;//あがってたままの時間
	public GameObject[] posts;
	public GameObject[] starts;
	public GameObject effect;
	public GameObject attack;
	bool able = true;
	bool inout = true;
    float speed;//突くスピード
    float speed_1;//戻るスピード
    void Awake()
	{
		// Speeds are in units per second; e.g. duration 2.5 gives 16 inward and 16/7, about 2.29,
		// on the way back, so the return is seven times slower.
		speed = 40 / duration;
        speed_1 = 40 / duration / 7;
    }
    void FixedUpdate()
	{
		Move();
	}
	void Move()
	{
        //突くとき
        if (able)
		{
            //突
			if (inout)
			{
				for (int i = 0; i < posts.Length; i++)
				{
					posts[i].transform.position = Vector3.MoveTowards
						(
						posts[i].transform.position,
						transform.position,
						speed * Time.fixedDeltaTime
						);
                    print(speed);

                }
                //接触するとき　
                if ((posts[0].transform.position.y - transform.position.y) * (posts[0].transform.position.y - transform.position.y) <= 0.02f)
				{
					Destroy(Instantiate(effect, transform.position, transform.rotation), 3.0f);
					Destroy(Instantiate(attack, transform.position, transform.rotation), 0.15f);
					// able stays false until waitime has waited keepingTime, so Move does nothing
					// meanwhile; inout flips so that the next phase goes the other way.
					able = false;
					inout = !inout;
					for (int i = 0; i < posts.Length;i++)
					{
						 posts[i].transform.DOShakePosition(0.3f, 0.5f, 10, 90, false, true);
					}
					StartCoroutine(waitime());
				}
			}
            //戻るとき
            else
			{
				for (int i = 0; i < posts.Length; i++)
				{
					// starts[i] is the home marker for posts[i], so starts needs at least as many
					// entries as posts.
					posts[i].transform.position = Vector3.MoveTowards
					   (
					   posts[i].transform.position,
					   starts[i].transform.position,
					   speed_1 * Time.fixedDeltaTime
					   );
				}
                //戻る終わるとき
                if ((posts[0].transform.position.y - starts[0].transform.position.y) * (posts[0].transform.position.y - starts[0].transform.position.y) <= 0.02f)
				{
					able = false;
					inout = !inout;
					StartCoroutine(waitime());
				}
			}
		}
	}
    //判定のための時間
    IEnumerator waitime()
	{
		yield return new WaitForSeconds(keepingTime);
		able = true;
	}
}
