/*
 * Makes a trigger area into a rest point. When a tagged object enters, input is locked, a sound
 * plays and the effects switch. When it leaves, input returns, the gauges and stats are refreshed
 * and the player's position is recorded. Particle slot 0 plays while the point is idle and slot 1
 * while it is occupied, so the array needs at least two entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SavePoint : MonoBehaviour{
    public ParticleSystem[] particles;
    private CircleCollider2D circleCollider;
    private Animator subCamera;
    private AudioSource audioSource;

    private void Awake(){
        audioSource = GetComponent<AudioSource>();
        circleCollider = GetComponent<CircleCollider2D>();
    }
    /// <summary>
    /// A collider left disabled in the scene cannot fire triggers until this one-second wait ends.
    /// </summary>
    IEnumerator afterAw(){
        yield return new WaitForSeconds(1);
        circleCollider.enabled = true;
    }

    void Start(){
        // Looks the object up by hierarchy path; if the path is missing, Find returns null and the
        // GetComponent call throws.
        subCamera = GameObject.Find("Main Camera/talens/states").GetComponent<Animator>();
        StartCoroutine(afterAw());
    }

    private void OnTriggerEnter2D(Collider2D collision){
        //このゲームオブジェクトとぶつかったオブジェクトのCollider 
        if(collision.CompareTag("Player")
        || collision.CompareTag("Finish")
        || collision.CompareTag("Desapair")
        ){
            MenuInBattle.instance.CloseInput(true);
            CaraMove.instance.LockInput_2(true);
            audioSource.Play();
            //一定位置に着いたらこれを実行する
            CaraMove.instance.BeHurt(-9999, false);
            particles[0].Stop();
            particles[1].Play();
            subCamera.SetTrigger("apair");
        }
    }

    private void OnTriggerExit2D(Collider2D collision){
        //このゲームオブジェクトとぶつかったオブジェクトのCollider 
        if(collision.CompareTag("Player")
        || collision.CompareTag("Finish")
        || collision.CompareTag("Desapair")
        ){
            MenuInBattle.instance.CloseInput(false);
            CaraMove.instance.LockInput_2(false);
            CardsCharge.instance.GotGauges_percent(200);                
            CaraMove.instance.LoadStatesForGamePlayer();
            particles[1].Stop();
            particles[0].Play();
            subCamera.SetTrigger("disapair");
            // The position is read on exit, so the stored point is where the player stands when
            // leaving the area.
            CaraMove.instance.SavePoint(CaraMove.instance.player.transform.position);
        }
    }
}
