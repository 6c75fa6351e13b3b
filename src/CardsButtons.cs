/*
 * Drives the equipped-slot buttons, and its static instance lets cardsBuliding refresh them after
 * a card is set. Start reads the cardsBuliding component from _library, so that component must
 * exist before Start runs. ReloadButtonImages shows each slot's card sprite, or a placeholder with
 * its plus overlay, and OpenLibrary opens the picker for one slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardsButtons : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the last instance to wake is the one cardsBuliding.SetCard refreshes.
    /// </summary>
    public static CardsButtons instance;
    public Button[] buttons;
    public GameObject[] pluss;
    public GameObject _library;
    public Sprite[] sprites;
    private cardsBuliding _cardsBuliding;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        _cardsBuliding = _library.GetComponent<cardsBuliding>();
        ReloadButtonImages();
    }

    public void OpenLibrary(int number)
    {
        pluss[number].SetActive(true);
        // A slot that already holds a card returns that card to stock before the picker opens; 99
        // marks an empty slot and skips this.
        if (_cardsBuliding.amouts_hand[number] != 99)
        {
            _cardsBuliding.AmoutChange(_cardsBuliding.amouts_hand[number], true);
        }
        _cardsBuliding.OpenLibrary(number);
    }
    public void ReloadButtonImages()//按钮里加载图片，手持与外卡片的对应
    {
        // Only the first four slots are shown, so buttons, pluss and sprites each need at least
        // four elements.
        for (int i = 0; i < 4; i++)
        {
            if (_cardsBuliding.amouts_hand[i] != 99)
            {
                buttons[i].image.sprite = _cardsBuliding.sprites[_cardsBuliding.amouts_hand[i]];//carasbuliding里手持牌按钮（为手持牌数组的计数）=cardsBuliding里出自存储牌的图
                pluss[i].SetActive(false);//遮罩消失
            }
            else
            {
                buttons[i].image.sprite = sprites[i];//空槽位遮罩
                pluss[i].SetActive(true);//遮罩出现
            }
            // MouseOver receives the slot's card index, or 99 when the slot is empty.
            buttons[i].GetComponent<MouseOver>()._number = _cardsBuliding.amouts_hand[i];
        }
    }





}
