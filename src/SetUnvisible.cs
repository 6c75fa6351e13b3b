/*
 * Once, delay seconds after Awake, sets every object in gameObjects active or inactive to match
 * visible.
 */
using UnityEngine;

public class SetUnvisible : MonoBehaviour
{
    public float delay;
    public bool visible=true;
    public GameObject[] gameObjects;
    void Awake()
    {
        // Invoke finds SetVisible by its string name.
        Invoke("SetVisible", delay);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void SetVisible()
    {
        foreach (var gameObject in gameObjects)
        {
            gameObject.SetActive(visible);
        }    
    }
}
