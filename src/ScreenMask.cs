/*
 * Plays a sound and a masked sprite-sequence transition while swapping which objects in games are
 * active, and offers a two-step clear reveal. counta persists across calls: Screen adds 1 and
 * Screen_boss adds 20. The coroutine reads the total both when it starts and when the sequence
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ScreenMask : MonoBehaviour
{
    public Sprite[] sprites;
    public SpriteMask spriteMask;
    private AudioSource audioSource;
    private int counta = 0;
    public GameObject mask;
    public GameObject anima;
    public GameObject[] games;
  
    private void Awake(){
        audioSource = GetComponent<AudioSource>();
    }
    //時間を短くする場合に使う
    public void Screen (float frame){
        counta++;
        StartCoroutine(screen(1 / frame));
    }
    public void Screen_boss(){
        counta+=20;
        StartCoroutine(screen(0));
    }

    private IEnumerator screen (float duration){
        audioSource.Play();
        if(counta < 3){
            games[0].SetActive(false);
            games[1].SetActive(true);
        }else{
            games[0].SetActive(false);
            games[1].SetActive(true);
            games[2].SetActive(true);
        }
        for(int i = 0; i < sprites.Length; i++){
            spriteMask.sprite = sprites[i];
            yield return new WaitForSeconds(duration);
        }
        spriteMask.sprite = null;
        // counta never decreases, so after Screen_boss every call takes the >= 20 branch. That
        // branch replays the sprites at half the delay and leaves games[0] inactive and games[2]
        // active. Calls three to nineteen restore all three objects.
        if(counta < 3){
            games[0].SetActive(true);
            games[1].SetActive(false);
        }else if(counta >= 20){
            yield return new WaitForSeconds(1);
            games[1].SetActive(false);
            for(int i = 0; i < sprites.Length; i++){
                spriteMask.sprite = sprites[i];
                yield return new WaitForSeconds(duration / 2);
            }
            spriteMask.sprite = null;
        }else{
            games[0].SetActive(true);
            games[1].SetActive(false);
            games[2].SetActive(false);            
        }
    }
    //四回目で入る
    //終わり際のステージがクリア出来たことを知らせる
    public void SceneClear(){
        StartCoroutine(sceneClear());
    }

    /// <summary>
    /// anima appears one second after the call, and mask one second after that.
    /// </summary>
    IEnumerator sceneClear(){
        yield return new WaitForSeconds(1);
        anima.SetActive(true);
        yield return new WaitForSeconds(1);
        mask.SetActive(true);
    }
}
