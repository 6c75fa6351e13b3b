/*
 * Spawns squarePrefab once after a delay and then removes itself. FixedUpdate adds up physics time
 * until timelines is reached, and on the next step the prefab is created at this position, turned
 * by rotasion about z.
 */
using UnityEngine;

public class Triggers : MonoBehaviour
{
    public float timelines;
    public GameObject squarePrefab;
    public float rotasion;
    float i;
    private void Start()
    {

    }
    private void Awake()
    {
        i = 0;
    }

    private void Update()
    {

    }
    private void FixedUpdate()
    {
        CounDown();
    }
    void ShowSquareArea(float rotation)
    {
        Instantiate(squarePrefab, transform.position, Quaternion.Euler(0, 0, rotation));
    }

    void CounDown()
    {
        // The check comes before the increment, so the spawn happens one step after i reaches
        // timelines. A timelines of 0 spawns on the first physics step.
        if (i >= timelines)
        {
            ShowSquareArea(rotasion);
            Delete();
        }
        else
        {
            i += Time.fixedDeltaTime;
        }
    }
    public void Delete()
    {
        Destroy(gameObject);
    }

}
