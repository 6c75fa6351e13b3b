/*
 * Shows a gold or stars count in _text[0] and registers itself in the matching static slot at
 * Start. Gold is first shown as 0 and accumulates in _savePoints through AddtheResource. Stars
 * always redisplay entry 15 of OptionControle's save array and ignore the amount.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadResource : MonoBehaviour
{
    public GameObject resource;
    public Resource _resource;
    public static LoadResource instance_Gold;
    public static LoadResource instance_stars;
    public int _savePoints;
    public Text[] _text;
    public enum Resource
    {
        gold,
        stars,
    }

    // Start is called before the first frame update
    void Start()
    {
        resource = gameObject;
        LoadtheResource();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void LoadtheResource()
    {

        switch(_resource)
        {
            case Resource.gold:
                _text[0].text = "0";
                instance_Gold = this;
                break;
            case Resource.stars:
                // OptionControle.instance must already be set when this Start runs.
                _text[0].text = OptionControle.instance._savePoints[15].ToString();
                instance_stars = this;
                break;
        }

    }
    public void AddtheResource(int amout)
    {
        switch (_resource)
        {
            case Resource.gold:
                // The gold total grows by the given amount, which may be negative, and is shown
                // as-is.
                _savePoints += amout;
                _text[0].text = _savePoints.ToString();
           
                break;
            case Resource.stars:
                _text[0].text = OptionControle.instance._savePoints[15].ToString();
                break;
        }
    }

    void SavetheResource()
    {
    }
    float counta;
    bool ablecound;
    /// <summary>
    /// While ablecound is set, accumulates frame time and, once 10 s is reached, clears the flag
    /// and calls SavetheResource once.
    /// </summary>
    void Counddown()
    {
        if(ablecound)
        {
            if(counta>=10)
            {
                ablecound = false;
                SavetheResource();
            }
            else
                counta += Time.deltaTime;
        }
    }
}
