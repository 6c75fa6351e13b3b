/*
 * Makes an HP slider lag behind damage. Behurt stores the new HP and restarts a timer. Once _delay
 * seconds pass without another hit, Update tweens the slider to that value over _delay minus 0.1
 * seconds with DOTween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ShanningHPbar : MonoBehaviour
{
    Slider slider;
    float counta;
    int _infactHP = 35000;
    bool changeValue;
    public float _delay = 0.75f;
    private void Awake()
    {
        slider = GetComponent<Slider>();
    }
    private void Update()
    {
        Counta();
    }

    void Counta()
    {
        if (changeValue)
        {
            if (counta >= _delay)
            {
                changeValue = false;
                slider.DOValue(_infactHP, _delay - 0.1f);
            }
            counta += Time.deltaTime;
        }

    }
    public void Behurt(int infactHp)
    {
        _infactHP = infactHp;
        changeValue = true;
        counta = 0;
    }
    
}
