/*
 * When coundDownOrNot is set, adds fixedDeltaTime every physics step until timelines is reached.
 * It then spawns CirclePerfab at this object's position and rotation and destroys itself. For
 * example, timelines 1 with a 0.02 s step fires after roughly 50 steps.
 */
using UnityEngine;

public class CircleArea : MonoBehaviour
{
    public float timelines;

    public bool coundDownOrNot;

    public GameObject CirclePerfab;

    private float coundDown;

    private void Start()
    {
    }
    private void Awake()
    {
        coundDown = 0.0f;
    }
    private void Update()
    {


    }
    private void FixedUpdate()
    {
        CounDown();
    }

    public void ShowCircleArea(GameObject targetObject)
    {
        GameObject area = Instantiate(CirclePerfab, targetObject.transform.position, targetObject.transform.rotation) as GameObject;
    }

    public void ShowCircleArea()
    {
        ShowCircleArea(this.gameObject);
    }

    private void CounDown()

    {
        if (coundDownOrNot)

        {

            if (coundDown >= timelines)

            {

                ShowCircleArea();

                Delete();

            }

            else

            {

                coundDown += Time.fixedDeltaTime;

            }

        }

    }

    public void Delete()

    {

        Destroy(this.gameObject);

    }
}
