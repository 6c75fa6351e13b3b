/*
 * Builds rows of key-label UI under this object. CreatChildren(int, ...) drops the oldest row,
 * adds a new one from the input prefab, fills it with nine blank labels and marks one of them with
 * the effeck prefab. After 0.1 s it writes up to four key names into labels 2, 4, 6 and 8. Awake
 * registers the object in one of two static slots by _type and hides it when the matching entry of
 * the saved Options array is 0. Only the inputHelp type creates and fills the lists that this
 * marking path indexes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InputTest : MonoBehaviour
{
    public GameObject input;
    public GameObject _key;
    public static InputTest instance;
    public static InputTest instance_help;
    List<GameObject> inputs;

    public Type _type;

    public enum Type
    {
        input,
        inputHelp
    }
    private void Awake()
    {
        // Awake runs before Start, so the object may be deactivated here before Reset collects its
        // rows.
        switch (_type)
        {
            case Type.input:
                instance = this;
                Open();
                break;
            case Type.inputHelp:
                instance_help = this;
                Open2();
                break;
        }

    }
  
    // Start is called before the first frame update
    void Start()
    {
        Reset();
    }
    private void Open()
    {     
        try
        {                     
            // If the Options array cannot be loaded or is too short, the exception is swallowed
            // and the object stays active.
            if (Save.LoadDataPath_IntArray("Options")[2]==0)
            {
                gameObject.SetActive(false);
            }
        }
        catch
        {

        }
    }
    private void Open2()
    {
        try
        {
            if (Save.LoadDataPath_IntArray("Options")[12] == 0)
            {
                gameObject.SetActive(false);
            }
        }
        catch
        {

        }
        // The lists are created after the try block, so an inputHelp object gets them even when it
        // was just hidden.
        gameObjects = new List<GameObject>();
        texts = new List<Text>();

    }

    void Reset()
    {
        inputs = new List<GameObject>();
        // Existing children become the starting rows, in sibling order.
        foreach (Transform tf in transform)
        {          
            inputs.Add(tf.gameObject);
        }
    }

    /// <summary>
    /// 生成一个按键
    /// </summary>
    public void CreatFather()
    {
         // Drops the oldest row and appends a new one, so the row count stays constant; at least
         // one row must already exist.
         Destroy(inputs[0]);
        inputs.Remove(inputs[0]);
        GameObject go = Instantiate(input, transform);
        inputs.Add(go);
    }
    public void CreatChildren(string key)
    {
        // amout picks the row to fill. With two rows [A, B], CreatFather leaves [B, new], so
        // inputs[1] is the new row. A row takes at most 73 labels.
        if(inputs[amout-1].transform.childCount<73)
        {
            GameObject go = Instantiate(_key, inputs[amout - 1].transform);
            Text text = go.GetComponent<Text>();
            switch (_type)
            {
                case Type.input:
                    break;
                case Type.inputHelp:
                    gameObjects.Add(go);
                    texts.Add(text);
                    break;

            }

            text.text = key;
        }
     
    }

    public int amout = 2;
    List<GameObject> gameObjects;
    List<Text> texts;

    /// <summary>
    /// Labels 2, 4, 6 and 8 exist only after the nine blank labels (indices 0 to 8) have been
    /// added.
    /// </summary>
    IEnumerator settext(string key1 = " ", string key2 = " ", string key3 = " ", string key4 = " ")
    {
        yield return new WaitForSeconds(0.1f);
        texts[2].text =key1;
        texts[4].text = key2;
        texts[6].text = key3;
        texts[8].text = key4;
    }

   Coroutine coroutine;
    public void CreatChildren(int number, string key1 = " ", string key2 = " ", string key3 = " ", string key4 = " ")
    {
        try
        {
            // Clearing the lists makes indices 0 to 8 refer to the new row's labels.
            gameObjects.Clear();
            texts.Clear();
        }
        catch
        {
            Debug.Log("these is no inputhelp");
        }
        CreatFather();
        for(int i=0;i<9;i++)
        {
     
            CreatChildren(" ");
        }
        // Numbers 1 to 4 mark label 2, 4, 6 or 8 (that is, 2 times the number); 6 marks label 4;
        // any other number marks none.
        switch (number)
        {
            case 1:
                Instantiate(effeck, gameObjects[2].transform);
                break;
            case 2:
                Instantiate(effeck, gameObjects[4].transform);
                break;
            case 3:
                Instantiate(effeck, gameObjects[6].transform);
                break;
            case 4:
                Instantiate(effeck, gameObjects[8].transform);
                break;
            case 6:
                Instantiate(effeck, gameObjects[4].transform);
                break;
        }
        try
        {
            // Stopping a pending write keeps an earlier call's key names from landing in the new
            // labels. On the first call there is no coroutine yet, and the catch absorbs that.
            StopCoroutine(coroutine);
        }
        catch { }
        coroutine= StartCoroutine(settext(key1,key2,key3,key4));
    }

    public GameObject effeck;
}
