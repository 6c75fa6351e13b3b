/*
 * Drives a health-bar UI made of a main slider, a trailing red slider and a tinted fill. The bar
 * is reset either as a regular bar (ResetHp) or as a layered boss bar (RsetBossHpBar), then
 * updated through ChangeHP or SetHPs. ResetHp sets _hpLimit to a sixth of the max HP, and
 * RsetBossHpBar uses that as the size of one layer; before any ResetHp the value stays 35000. Both
 * resets and ChangeHP pass the real HP to SetColor, which forwards it to the ShanningHPbar on the
 * red slider and tints the fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPbar : MonoBehaviour
{
    public int _HP;
    public int _HPnow;

    public Slider Slider;
    public Animator _Animator;
    public Text text;

    public GameObject _hideObj;

    public Image imageBack;

    public Image imageFill;

    public Slider redSlider;

    private ShanningHPbar shanning;
    private Color[] colors = new Color[8] { new Color(232f / 255f, 225f / 255f, 41f / 255f), new Color(154f / 255f, 203f / 255f, 23f / 255f),
                                     new Color(95f / 255f, 158f / 255f, 160f / 255f), new Color(85f / 255f, 206f / 255f, 1f),
                                      new Color(140f / 255f, 164f / 255f, 173f / 255f), new Color(124f / 255f, 58f / 255f, 159f / 255f),
                                       new Color(126f / 255f, 123f / 255f, 166f / 255f), new Color(240f / 255f, 248f / 255f, 1)};

    //Boss
    [Header("Bosss")]
    private int _hpLimit = 35000;
    private int copy;
    private int _hp_counta = 1;

    /// <summary>
    /// Sets up a regular health bar with six colour tiers. The colour table is the one field
    /// shared with RsetBossHpBar, SetHPs and ChangeHP.
    /// </summary>
    public void ResetHp(int hp)
    {
        _HP = hp;
        _HPnow = hp;
        Slider.maxValue = _HP;
        redSlider.maxValue = _HP;
        redSlider.value = _HPnow;
        Slider.value = _HPnow;
        text.text = _HP.ToString();
        copy = _hp_counta = 6;
        // The fill colour set here is replaced by the Lerp in SetColor at the end of this method.
        imageFill.color = colors[_hp_counta];
          // Integer division: for example, 35000 max HP gives a layer size of 5833.
          _hpLimit = _HP / 6;

        print(_hpLimit);
        SetColor(hp);
    }


    private void Awake()
    {
        // Taking the slider from this object overrides whatever was assigned in the inspector.
        Slider = GetComponent<Slider>();
    }
    public void RsetBossHpBar(int hp,int infacthp)
    {
        _HP =_HPnow= hp;
        // When the HP exceeds one layer, both sliders span only one layer, not the whole HP.
        if (_HP > _hpLimit)
        {
            Slider.maxValue = _hpLimit;
            redSlider.maxValue = _hpLimit;
        }
        else
        {
            Slider.maxValue = _HP;
            redSlider.maxValue = _HP;
        }
        // Layers below the top one. For example, with _hpLimit 5000 and infacthp 12000,
        // (11999)/5000 gives 2. Subtracting 1 makes an exact multiple such as 10000 give 1 layer
        // below plus a full top bar, rather than 2 below plus an empty top bar. colors has eight
        // entries, so this count must stay at most 7.
        copy =_hp_counta = (infacthp - 1) / _hpLimit;
        Debug.Log("hp=" + _HP + ",_HPnow_limit=" + _HPnow + ",_HPnow_limit=" + _hp_counta);
        // With no layer underneath, the back image is hidden rather than showing a colour.
        if (_hp_counta==0)
        {
            imageBack.enabled = false;
        }
        else
        {
            imageBack.color = colors[_hp_counta - 1];
            imageBack.enabled = true;
        }
        imageFill.color = colors[_hp_counta];
        // _HPnow here holds the remainder within the top layer (12000 - 2*5000 = 2000 in the
        // example), not the real HP.
        redSlider.value = Slider.value = _HPnow = infacthp - _hp_counta * _hpLimit;
        SetColor(infacthp);

    }
    private  void SetColor(int infacthp)
    {
        // On the first call shanning is still null, so the call throws; the catch fetches the
        // component from the red slider and retries.
        try
        {
            shanning.Behurt(infacthp);
        }
        catch
        {
            shanning = redSlider.GetComponent<ShanningHPbar>();
            shanning.Behurt(infacthp);
        }

        // The float cast avoids integer division. Color.Lerp clamps t, so for example 2500 of 5000
        // gives the colour halfway between colors[0] and colors[1], and anything at or above _HP
        // gives colors[1].
        imageFill.color = Color.Lerp(colors[0], colors[1], (float)infacthp / _HP);
    }

    /// <summary>
    /// Sets the main slider only; the red slider, the colour and shanning are left untouched.
    /// </summary>
    public void SetHPs(int hp, int infacthp, bool setText = false)
    {
        Slider.maxValue = _HP = hp;
        Slider.value = _HPnow = infacthp;

        if (setText)
        {
            try
            {
                text.text = _HPnow.ToString();
            }
            catch
            {

            }
        }
    }
    public void ChangeHP(int infactHp,bool setText = false)
    {
        // SetColor runs before _HPnow changes, so it sees the new value only through its argument.
        SetColor(infactHp);
        _HPnow = infactHp;
        Slider.value = _HPnow;
        // The trigger and the text share one try block, so if the animator call throws, the text
        // update is skipped as well.
        try
        {
            _Animator.SetTrigger("changeG");
            text.text = _HPnow.ToString();
        }
        catch
        {

        }
    }

    public void HideObj(bool hide)
    {
        if (hide)
        {
            _hideObj.SetActive(false);
        }
        else
        {
            _hideObj.SetActive(true);
        }
    }
}
