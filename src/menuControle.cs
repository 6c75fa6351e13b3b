/*
 * Runs the main menu. Start resets the player savepoint, deletes every PlayerPrefs key and
 * restores normal time scale. SetPageVisible toggles pages through their animators, and SetVisible
 * toggles them by activating them. StartGame runs the ChangeScene coroutine once: it hides the
 * menu, loads the scene in the background and activates it only after the player presses any key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class menuControle : MonoBehaviour
{
    [Header("各个界面")]
    public GameObject[] gameObjects;
    public Animator[] animators;
    /// <summary>
    /// 99 is the no-page sentinel for copy and back; indexing with it throws, and the catch in
    /// SetAllEnable_anima swallows that.
    /// </summary>
    private int copy = 99;
    private int back = 99;
    private bool able = true;
    private bool once = true;

    public GameObject _process;

    [Space]
    public GameObject LoadingGameObject;
    private void Start()
    {
        try
        {
            CaraMove.instance.ResetSavepoint();
        }
        catch
        {
            print("there is KeyNotFoundException chara");
        }

        StopAllCoroutines();

        // Removes every saved preference for the whole application, not just menu state.
        PlayerPrefs.DeleteAll();
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
    }

    void SetAllEnable_anima()
    {
        try
        {
            animators[back].ResetTrigger("disapair");
            animators[back].SetTrigger("disapair");
        }
        catch
        { }
    }

    public void SetPageVisible(int number)
    {
        if (able)
        {
            able = false;



            // Page 0 goes straight to scene index 2 while _clear_chapter_0_0[1] is false.
            if (number == 0 && !NewChapterControle.instance._clear_chapter_0_0[1])
            {
                StartGame(2);
            }
            else
            {
                SetAllEnable_anima();
                // Pressing the page already shown toggles it off, since SetAllEnable_anima has
                // just hidden it and back returns to 99.
                if (back != number)
                {
                    animators[number].SetTrigger("apair");
                    back = number;
                }
                else
                {
                    back = 99;
                }
            }
            able = true;
        }
    }
    public void SetVisible(int number)
    {
        SetAllEnable();
        if (number != copy)
        {
            gameObjects[number].SetActive(true);
            copy = number;
        }
        else
        {
            copy = 99;
        }

        // If the page has no Animator, the access throws and the failure is ignored.
        try
        {
            gameObjects[number].GetComponent<Animator>().enabled = true;
        }
        catch
        {

        }
    }

    void SetAllEnable()
    {
        foreach (var i in gameObjects)
        {
            i.SetActive(false);
        }
    }

    IEnumerator ChangeScene(int _SceneNumber)
    {
        Instantiate(LoadingGameObject, Camera.main.transform);
        try
        {
            CaraMove.instance.Controle(false);
        }
        catch
        {
            Debug.Log("Did not find player");
        }



        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(false);
        }

        #region 过度
        yield return new WaitForSeconds(0.6f);
        
        GameObject go = GameObject.Find("Main Camera/Back").transform.Find("press any key to continue_0").gameObject;
        
        go.SetActive(true);
        yield return null;
        #endregion

        #region 切换场景中的鬼点子
        // allowSceneActivation is set false right after the load starts, so the scene loads but is
        // not switched to until a key press sets it true.
        AsyncOperation asOp = SceneManager.LoadSceneAsync(_SceneNumber);

        //停止场景的自动跳转
        asOp.allowSceneActivation = false;
        
        Debug.Log(asOp.allowSceneActivation);

        yield return asOp.isDone;
        #endregion

        go.GetComponent<Animator>().SetTrigger("continue");

        yield return new WaitUntil(PressedAnyKey);
        go.SetActive(false);
        asOp.allowSceneActivation = true;
        Debug.Log(asOp.allowSceneActivation);
    }
    private bool PressedAnyKey()
    {
        return Input.anyKeyDown;
    }

    public void StartGame(int _SceneNumber)
    {
        // once is never reset here, so only the first StartGame call starts a scene change.
        if (once)
        {
            once = false;
            SetAllEnable();
            StartCoroutine(ChangeScene(_SceneNumber));
            
        }

    }

    public void Quit()
    {
        Application.Quit();
    }

    private void OnApplicationQuit()
    {
        
    }


}
