/*
 * Collectible pickup. When a collider tagged Player, Finish or Desapair first touches it, it moves
 * to layer 25, and gold also plays its sound and particles. MoveToZero then reparents it under the
 * matching LoadResource object and tweens it to that object's origin over one second. After the
 * same second, destory spawns a short-lived effect, adds glod to the resource and destroys the
 * pickup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MoveToParent : MonoBehaviour
{
    public ParticleSystem particle;
    public AudioSource audioSource;

    public LoadResource.Resource _resource;

    public GameObject perfab_destroy;

    private bool once = true;
    public int glod;
    public void MoveToZero(LoadResource loadResource)
    {
        // SetParent keeps the world position, so the DOTween move starts where the pickup was and
        // ends at the new parent's origin.
        transform.SetParent(loadResource.resource.transform);
        transform.DOLocalMove(Vector3.zero, 1);
        StartCoroutine(destory(1, loadResource));
    }



    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            if (once)
            {
                once = false;
                transform.gameObject.layer = 25;

                switch (_resource)
                {
                    case LoadResource.Resource.gold:

                        audioSource.Play();
                        particle.Play();
                        MoveToZero(LoadResource.instance_Gold);
                        break;

                    case LoadResource.Resource.stars:

                        MoveToZero(LoadResource.instance_stars);

                        break;
                    default:
                        break;
                }
            }

        }
    }

    IEnumerator destory(float delay, LoadResource loadResource)
    {
        yield return new WaitForSeconds(delay);
        Destroy(Instantiate(perfab_destroy, transform.position, Quaternion.Euler(Vector3.zero), transform.parent), 5);
        loadResource.AddtheResource(glod);
        Destroy(gameObject);

    }
}
