/*
 * Moves the camera with DOTween, either straight to a point or to the player character before
 * handing over to a Cinemachine virtual camera; instance holds the last object to run Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Cinemachine;

public class MoveCamera : MonoBehaviour
{
    public static MoveCamera instance;
    Coroutine coroutine;

    private void Awake()
    {
        instance = this;
    }
    public void MoveCameraToward(Vector3 taget, float duration,int cinemachi = 99)
    {
        try { StopCoroutine(coroutine); }catch { }
        // 99 means no virtual camera: all of them are switched off and the camera tweens to taget.
        // Otherwise the chosen camera is placed at the character offset -99 on z and is enabled
        // 0.1 s after the tween ends.
        if(cinemachi != 99)
        {
            coroutine = StartCoroutine(movecamera(duration, cinemachi));
        }
        else
        {
            transform.DOKill();
            foreach (GameObject game in cinemachines)
            {
                game.SetActive(false);
            }
            transform.DOMove(taget, duration);
        }
        
        
    }

    public GameObject[] cinemachines;

    IEnumerator movecamera(float duration, int cinemachi)
    {

        transform.DOMove(CaraMove.instance.transform.position + new Vector3(0,0,-99), duration);
        cinemachines[cinemachi].transform.position = CaraMove.instance.transform.position + new Vector3(0, 0, -99);
        yield return new WaitForSeconds(duration+0.1f);
        cinemachines[cinemachi].SetActive(true);


    }
}
