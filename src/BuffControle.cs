/*
 * Shows one buff as a UI icon: FixedUpdate runs its countdown down, refreshing a whole-second
 * label and a fill bar, and on expiry tells the owning object the buff stopped, then destroys the
 * icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuffControle : MonoBehaviour
{
    public Text Text;
    public Image ImageBuff;
    public Image ImageFill;

    private GameObject gameObjectBornThis; 

    public int Number;

    public bool DestroyThis = true;

    public Sprite[] sprites;
   

    private int _type;
    private int _number;

    private float _coundDown = 0.5f;
    public int _image_back;

    private void FixedUpdate()
    {
        if (DestroyThis)
        {
            CoundDown();
        }
    }

    private void CoundDown()
    {
        ChangeNumber();
        _coundDown -= Time.fixedDeltaTime;
        if (_coundDown <= 0)
        {
            Destroy();
        }
    }

    /// <summary>
    /// Non-positive time replaces the countdown with its magnitude, positive time adds to it, and a
    /// non-zero limit caps the result: 8 s left with AddTime(10, 12) gives 18, capped to 12;
    /// AddTime(-5) gives exactly 5.
    /// </summary>
    public void AddTime(float time, float limit = 0)
    {
        if (time <= 0)
        {
            _coundDown = -time;
        }
        else
        {
            _coundDown += time;
        }

        if (limit != 0 && _coundDown > limit)
        {
            _coundDown = limit;
        }

        ChangeNumber();
    }

    private void ChangeNumber()
    {
        Text.text = ((int)_coundDown).ToString();
        // The bar is full at 15 s or more and linear below, so 6 s left fills 0.4.
        if (_coundDown < 15)
        {
            ImageFill.fillAmount = _coundDown / 15;
        }
        else
        {
            ImageFill.fillAmount = 1;
        }
    }

    public void Reset(int type, int number, float duration, int image,GameObject born)
    {
        Reset(type, number, duration, image,0);
        gameObjectBornThis = born;
    }

    public void Reset(int type, int number, float duration, int image,float limitDuration =0)
    {
        _image_back = image;
        _type = type;
        _number = number;
        ImageBuff.sprite = sprites[image];
        AddTime(duration, limitDuration);
    }

    private void BuffStop()
    {
        try
        {
            // Throws, and so only logs, when no owner was stored or the owner has no CaraMove.
            gameObjectBornThis.GetComponent<CaraMove>().BuffStop(_type, _number);
        }catch
        {
            Debug.Log("did not find player");
        }
    }

    public void Destroy()
    {
        BuffStop();
        Destroy(gameObject);
    }
}
