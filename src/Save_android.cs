/*
 * Sets a full-screen resolution that keeps the screen's aspect ratio. If the progress save file is
 * missing, it calls save.Do, then activates game after a short delay.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// <para>的出手機版，然後檢查檔案是否存在沒有則創檔，在載入畫面。 </para>
/// </summary>
public class Save_android : MonoBehaviour
{
    public Text[] texts;
    public GameObject game;
    public Save save;
    void Start()
    {
        int width = Screen.width;
        int height = Screen.height;
        float ratio = (float)width / height;

        if (ratio > 1)
        {
            // A 2400×1080 screen gives a ratio of about 2.22, so the resolution becomes 1600×720.
            // Portrait screens keep a width of 1280 instead.
            Screen.SetResolution((int)(720 * ratio), 720, true);
        }
        else
        {
            Screen.SetResolution(1280, (int)(1280 / ratio), true);
        }
        if (!new FileInfo(Application.persistentDataPath + "/Save/Savedate_progress.sav").Exists)
        {
            save.Do();
        }
        StartCoroutine(test());
    }
    IEnumerator test()
    {
        // game is activated 0.05 seconds after Start rather than in the same frame.
        yield return new WaitForSeconds(0.05f);
        game.SetActive(true);
    }
}
