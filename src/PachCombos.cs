/*
 * On start, asks the linked player to load its combo states and pauses this object's HandUp for
 * 0.4. Half a second later it disables this object's Animator.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 遊戲內 連段講解點
/// </summary>
public class PachCombos : MonoBehaviour
{
    public CaraMove player; //連段
    void Start()
    {
        StartCoroutine(SetUnvisible());
        LoadComboSates();
        GetComponent<HandUp>().Pause(0.4f);
    }
    void Update()
    {

    }

    public void LoadComboSates()
    {
        player.LoadcomboStates();
    }
    IEnumerator SetUnvisible()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<Animator>().enabled = false;
        yield break;
    }
}
