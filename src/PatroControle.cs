/*
 * Moves a target object along a route in FixedUpdate, in one of three modes chosen by _type.
 * twoPoints shuttles it between end and this object's own position, pausing for keepingTime at
 * each end. anyPoints loops through points and waits at each one. trigger advances one point per
 * StartMoveing call and then halts. Awake copies the point positions for the two list modes, so
 * later moves of those objects are not followed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PatroControle : MonoBehaviour
{
    public enum Type { twoPoints, anyPoints, trigger };
    public GameObject end, trarget;
    public GameObject[] points;
    public Type _type;
    public GameObject rigibody;
    public float speed = 1;
    public float keepingTime = 0.5f;
    /// <summary>
    /// able picks the direction in twoPoints mode. control gates all movement and is cleared during
    /// pauses, and in trigger mode until StartMoveing runs.
    /// </summary>
    bool able = true, control = true;
    List<Vector3> vector3s;
    /// <summary>
    /// Index of the current waypoint; it wraps to 0 after the last one.
    /// </summary>
    int counta;

    [Header("trigger")]
    public Animator animator;
    public AudioSource audioSource;
    public AudioClip[] audioClips;

    float time, time_limit;
    void Awake()
    {

        switch (((int)_type))
        {
            default:
                break;
            case 1:
                vector3s = new List<Vector3>();
                for (int i = 0; i < points.Length; i++)
                {
                    vector3s.Add(points[i].transform.position);
                }
                // Wait limit for anyPoints: speed 2 gives 2/4+1 = 1.5 seconds. The timer runs from
                // leaving the previous point, so travel time counts toward it.
                time_limit = speed / 4 + 1;
                break;
            case 2:
                control = false;
                vector3s = new List<Vector3>();
                for (int i = 0; i < points.Length; i++)
                {
                    vector3s.Add(points[i].transform.position);
                }
                break;
        }
    }

    public void StartMoveing()
    {
        if (animator != null)
        {
            // An even counta sets "right" and an odd one sets "left", while clip 0 loops during
            // the move. When an animator is set, audioSource and at least one clip are needed.
            if (counta % 2 == 0)
            {
                animator.SetBool("right", true);
            }
            else
            {
                animator.SetBool("left", true);
            }



            audioSource.clip = audioClips[0];
            audioSource.loop = true;
            audioSource.Play();
        }
        control = true;
    }
    void Move()
    {
        if (!control)
            return;
        switch (((int)_type))
        {
            default:
                break;
            case 0:
                if (able)
                {
                    // Each step covers fixedDeltaTime*speed units, for example 0.02 per step at
                    // speed 1 with a 0.02 s fixed step.
                    trarget.transform.position = Vector3.MoveTowards(trarget.transform.position, end.transform.position, Time.fixedDeltaTime * speed);
                    // The arrival test uses squared distance on x and y only, so anything within
                    // 0.1 units counts and z is ignored. The position is then snapped exactly.
                    if ((trarget.transform.position.x - end.transform.position.x) * (trarget.transform.position.x - end.transform.position.x) + (trarget.transform.position.y - end.transform.position.y) * (trarget.transform.position.y - end.transform.position.y) < 0.01f)
                    {
                        trarget.transform.position = end.transform.position;
                        able = !able;
                        control = false;
                        // Movement resumes after keepingTime through ResetControle.
                        StartCoroutine(ResetControle());
                    }
                }
                else
                {
                    trarget.transform.position = Vector3.MoveTowards(trarget.transform.position, transform.position, Time.fixedDeltaTime * speed);
                    if ((trarget.transform.position.x - transform.position.x) * (trarget.transform.position.x - transform.position.x) + (trarget.transform.position.y - transform.position.y) * (trarget.transform.position.y - transform.position.y) < 0.01f)
                    {
                        trarget.transform.position = transform.position;
                        able = !able;
                        control = false;
                        StartCoroutine(ResetControle());
                    }
                }
                break;
            case 1:
                // anyPoints and trigger both need at least one point, since vector3s[counta] is
                // read on every step.
                trarget.transform.position = Vector3.MoveTowards(trarget.transform.position, vector3s[counta], Time.fixedDeltaTime * speed);
                time += Time.fixedDeltaTime;
                if ((trarget.transform.position.x - vector3s[counta].x) * (trarget.transform.position.x - vector3s[counta].x) + (trarget.transform.position.y - vector3s[counta].y) * (trarget.transform.position.y - vector3s[counta].y) < 0.01f)
                {
                    trarget.transform.position = vector3s[counta];
                    // rigibody, if set, is enabled while the target waits at a point and disabled
                    // as it leaves.
                    if (rigibody != null)
                        if (!rigibody.activeSelf)
                            rigibody.SetActive(true);
                    if (time >= time_limit)
                    {
                        if (rigibody != null)
                            if (rigibody.activeSelf)
                                rigibody.SetActive(false);

                        time = 0;
                        if (counta >= vector3s.Count - 1)
                            counta = 0;
                        else
                            counta += 1;
                    }
                }
                break;
            case 2:
                trarget.transform.position = Vector3.MoveTowards(trarget.transform.position, vector3s[counta], Time.fixedDeltaTime * speed);
                if ((trarget.transform.position.x - vector3s[counta].x) * (trarget.transform.position.x - vector3s[counta].x) + (trarget.transform.position.y - vector3s[counta].y) * (trarget.transform.position.y - vector3s[counta].y) < 0.01f)
                {
                    if (animator != null)
                    {
                        // On arrival, the one-shot clip 1 plays and both direction bools are
                        // cleared. Movement then stops until the next StartMoveing.
                        audioSource.clip = audioClips[1];
                        audioSource.loop = false;
                        audioSource.Play();
                        animator.SetBool("left", false);
                        animator.SetBool("right", false);
                    }

                    control = false;
                    trarget.transform.position = vector3s[counta];
                    if (counta >= vector3s.Count - 1)
                        counta = 0;
                    else
                        counta += 1;
                }
                break;
        }
    }

    private void FixedUpdate()
    {
        Move();
    }
    IEnumerator ResetControle()
    {
        yield return new WaitForSeconds(keepingTime);
        control = true;
    }
}
