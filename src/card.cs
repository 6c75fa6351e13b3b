/*
 * UI card button used both in the library grid and in the hand frame. cardsBuliding creates it and
 * passes itself in through SetCards2, which also stores the tooltip controller and builds the
 * count badge. Clicks are forwarded to that owner: CreatHandCard and SetCardInEquip act only while
 * _amout is positive, and DestroyMySelf refunds the card's stock before removing the object.
 * SetCards2 must run before any mouse event, because the hover handlers use _tips.
 */
using UnityEngine;
using UnityEngine.UI;

public class card : MonoBehaviour
{
    public cardsBuliding _gameobjectBornThis;
    public string _info;
    public string _name;
    public int _number;
    public int _amout;
    private TipsControle _tips;

    [Header("amout_Cound")]
    public bool amoutCound;

    public GameObject[] _GameObject;
    private ColorBlock cb;

    private void Awake()
    {
        // ColorBlock is a struct, so this is a copy; CreatAmoutCound edits the copy and assigns it
        // back to the Button.
        cb = GetComponent<Button>().colors;
        // Arms DestroyMySelf so it runs only once.
        m = true;
    }
    /// <summary>
    /// Info comes before name here, and the owner object must carry a cardsBuliding component.
    /// </summary>
    public void SetSates(string info,string name ,  int  number, GameObject gameObject)
    {
        SetInfo(info);
        SetName(name);
        SetNumber(number);
        SetBornGameobject(gameObject);
    }
    public void SetSates(string info, string name, int number,int amout, GameObject gameObject)
    {
        SetSates(info, name, number, gameObject);
        SetAmout(amout);
    }
    public void SetCards2(string info, string name, int number,int amout, GameObject gameObject,TipsControle tipsControle)
    {
        SetSates(info, name, number, amout, gameObject);
        _tips = tipsControle;
        CreatAmoutCound(amout);
    }
    public void SetAmout(int amout)
    {
        _amout = amout;
    }
    public void SetInfo(string info)
    {
        _info = info;
    }
    public void SetName(string name)
    {
        _name = name;
    }
    public void SetNumber(int number)
    {
        _number = number;
    }
    public void SetBornGameobject(GameObject gameObject)
    {
        // GetComponent yields null when the object has no cardsBuliding, and later clicks would
        // then fail.
        _gameobjectBornThis = gameObject.GetComponent<cardsBuliding>();     
    }
    bool m ;
    public void DestroyMySelf()
    {
        // Destroy is deferred to the end of the frame, so without this flag a second call in the
        // same frame would refund stock twice.
        if (m)
        {
            m = false;
            _tips.SetAllEnabl();
            // Hand copies are created with amount 0, so the stored _number, not _amout, decides
            // which card's stock is refilled.
            _gameobjectBornThis.AmoutChange(_number, true);
            Destroy(this.gameObject);
        }
    }
    public void SaveButtonAction()
    {
        _gameobjectBornThis.SetSaveButtonActive();
    }
    public void CreatHandCard()
    {
        // Hand copies hold amount 0, so only library buttons with stock left can deal a card.
        if (_amout>0)
        {
            _gameobjectBornThis.CreatHandCard(_number);
        }
    }
   
    public void CreatAmoutCound(int amout)
    {
        // Everything here, including updating _amout, happens only when amoutCound is set on the
        // object.
        if (amoutCound)
        {
            // Old badges are removed first so that only one badge shows at a time.
            child[] cras = GetComponentsInChildren<child>();
            foreach (var temp in cras)
            {
                Destroy(temp.gameObject);
            }
            if (amout<=0)
            {
                cb.normalColor = new Color(0.4f, 0.4f, 0.4f);
                GetComponent<Button>().colors = cb;
            }
            else
            {
                try
                {
                    // The badge prefab is chosen by count minus one, so amount 3 uses element 2. A
                    // count beyond the array throws and is ignored: no badge appears, but the
                    // button still turns white.
                    Instantiate(_GameObject[amout - 1], transform);
                }
                catch { }
                cb.normalColor = new Color(1f, 1f, 1f);
                GetComponent<Button>().colors = cb;
        }
            SetAmout(amout);
        }
        

    }

    private void OnMouseEnter()
    {
        _tips.SetVisible(_number, true);
    }

    private void OnMouseExit()
    {
        _tips.SetVisible(_number, false);
    }


    public void SetCardInEquip()
    {
        if (_amout>0)
        {
            _gameobjectBornThis.SetCard(_number);
        }
    }
}
