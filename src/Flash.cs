/*
 * Singleton lightning effect. Start_ plays the bolt's sound, slides the bolt from one marker's
 * position to another marker's x in 0.15 s with DOTween, and spawns an impact object at the given
 * point.
 */
using DG.Tweening;
using UnityEngine;
/// <summary>
/// 控制雷电效果，包含声音发出
/// </summary>
public class Flash : MonoBehaviour
{

    public static Flash instance;
    private AudioSource audioSource;
    public GameObject[] gameObjects;
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// 给特殊效果用，击退同样
    /// </summary>
    /// <param name="vector3"></param>
    public void Start_(Vector3 vector3)
    {
        // The AudioSource is taken from the bolt object on first use and kept for later calls.
        if (audioSource == null)
        {
            audioSource = gameObjects[0].GetComponent<AudioSource>();
        }
        audioSource.Play();
        gameObjects[0].transform.position = gameObjects[1].transform.position;
        gameObjects[0].transform.DOMoveX(gameObjects[2].transform.position.x,0.15f);
        // Slot 3 is a prefab, and each spawned copy is destroyed after 10 s.
        Destroy(Instantiate(gameObjects[3], vector3, Quaternion.Euler(Vector3.zero)),10f);
    }
}
