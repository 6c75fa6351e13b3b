/*
 * Manages the collection screen: it loads card definitions and saved counts, builds one library
 * button per card, and keeps the hand and equipped slots in step with stock. amouts is the live
 * stock for each card index, amouts_hold is the stock that SaveCardsAmouts writes, and amouts_hand
 * is the saved slot layout, where 99 marks an empty slot. Awake works in a set order: definitions,
 * then slots, then counts (which subtract cards already in slots), then library buttons.
 * AmoutChange moves one card between stock and hand, and SaveHandCardsAmouts and SetCard write the
 * layout through Save.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class cardsBuliding : MonoBehaviour
{
    public TipsControle _tips;
    [Header("所有卡片的图片合集")]
    public Sprite[] sprites;
    /// <summary>
    /// Indexed by card number; the same index selects sprites, amouts and the library button in
    /// gameObjects.
    /// </summary>
    List<Card> cards;
    /// <summary>
    /// Static, so every instance shares these arrays and each Awake replaces them.
    /// </summary>
    public static int[] amouts;       //保存原有数据，改变库存
    public static int[] amouts_hold;   //确定原数据后（点击取消、储存按钮时）更新库存【保存操作取的是amout_hold】
    public int[] amouts_hand ;        //实体卡计数
    public GameObject card;
    public GameObject _handCardFrame_all;//实体卡边框（卡包）databease
    /// <summary>
    /// Length of a fresh slot array and the cap on _limitAmout; SaveHandCardsAmouts also saves only
    /// when exactly this many hand cards exist.
    /// </summary>
    private int hand=16 ; //手牌个数
    /// <summary>
    /// Counts cards taken out of stock into the hand; AmoutChange raises and lowers it.
    /// </summary>
    private  int _limitAmout;
    public GameObject _LibCardFrame_all;//库存卡边框（卡包）database-part2
    public GameObject card2;
    public GameObject[] _librays;
    bool ableSave = true;
    private Animator animator;
    public GameObject button;
    private int button_library;
    /// <summary>
    /// Library buttons in card-index order, filled by CreatLibCard. AmoutChange looks up a button
    /// here by card number, so this list must be filled before any count changes.
    /// </summary>
    List<GameObject> gameObjects = new List<GameObject>();

    public void SaveHandCards(int[] vs)
    {
        Save.SaveDataPath("Savedate_handCards", vs);
    }

    private void Awake()//AmoutChange( int i,bool j)里，卡片计数增加卡片个数，i选中的第i个牌包，j为卡片去向；CreatHandCard（）里计数挨着数量减少;SaveHandCardsAmouts()点击保存，卡包里卡片保存到了槽位
    {
        animator = GetComponent<Animator>();
        cards = Save.LoadDataPath_Cards("Savedate_cards");
        amouts = new int[cards.Count];
        amouts_hold = new int[cards.Count];
        LoadCardInEquip();
        LoadAmouts();
        CreatLibCard();

    }

    private void LoadCardInEquip()//查看标签，经典的查看是否有数据，用try和fincatch防止报错的方式
    {
        // Any load failure, including having no save yet, falls back to sixteen empty slots that
        // are written out at once.
        try
        {
            amouts_hand = LoadHandCards();
        }
        catch
        {
            amouts_hand = new int[hand];
            for (int i = 0; i < amouts_hand.Length; i++)
            {
                amouts_hand[i] = 99;
            }
            SaveHandCards(amouts_hand);
        }
    }
    private void LoadAmouts()
    {
        try
        {
            LoadCardsAmouts();
            Debug.Log("LoadCardsAmouts");
        }
        catch
        {
            for (int i = 0; i < cards.Count; i++)
            {
                // Without saved counts, each card starts from its definition amount, less one for
                // every one of the first four slots holding it. A slot whose card has run out is
                // cleared. For example, card 2 with amount 1 in slots 0 and 1 ends with amouts[2]
                // at 0 and slot 1 set to 99.
                amouts[i] = amouts_hold[i] = cards[i].GetAmout();
                for (int j = 0; j < 4; j++)
                {
                    if (amouts_hand[j] == i)
                    {
                        if (amouts[i] > 0)
                        {
                            amouts[i]--;
                        }
                        else
                        {
                            amouts_hand[j] = 99;
                        }
                    }
                }
            }
            // Persists the slots that may have been cleared along with the definition counts.
            SaveHandCards();
            SaveCardsAmouts();
            Debug.Log("CreatNewCardsAmouts");
        }
    }

    private void SaveCardsAmouts()
    {
        Save.SaveDataPath("Savedate_HoldAmouts", amouts_hold);
    }
    private void LoadCardsAmouts()
    {
        amouts = amouts_hold = Save.LoadDataPath_IntArray("Savedate_HoldAmouts");
        for (int i = 0; i < amouts_hold.Length; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                // Same slot subtraction as the fallback, applied to the loaded counts.
                if (amouts_hand[j] == i)
                {
                    if (amouts[i] > 0)
                    {
                        amouts[i]--;
                    }
                    else
                    {
                        amouts_hand[j] = 99;
                    }
                }
            }
            print(i + "=" + amouts[i]);
        }
    }
    public void SaveHandCardsAmouts()
    {
        if (ableSave)
        {
            // Blocks re-entry while a save is in progress.
            ableSave = false;
            card[] cras = _handCardFrame_all.GetComponentsInChildren<card>();
            // An incomplete hand is not saved; the method only re-enables saving.
            if (cras.Length == hand)
            {
                for (int i = 0; i < amouts_hand.Length; i++)
                {
                    amouts_hand[i] = cras[i]._number;
                }
                // Saves the layout in ascending order, so indices 5, 2, 9 are stored as 2, 5, 9.
                System.Array.Sort(amouts_hand);
                SaveHandCards();
                // Cancel rebuilds the hand from the layout just saved.
                Cancel();
               
                try
                {
                    CaraMove.instance.ReloadCards();
                }
                catch
                {
                }
               
            }
            ableSave = true;
        }
    }
    private void SaveHandCards()
    {
        Save.SaveDataPath("Savedate_handCards", amouts_hand);
    }
    private void LoadHandCardsAmouts()
    {
        amouts_hand = Save.LoadDataPath_IntArray("Savedate_handCards");
    }
    private int[] LoadHandCards()
    {
        return Save.LoadDataPath_IntArray("Savedate_handCards");
    }

    public void SortCards(bool sort = true)
    {
        // Rebuilds the hand. Destroying each card first refunds its stock through AmoutChange, so
        // the CreatHandCard calls that follow pass their stock and limit checks again.
        card[] cras = _handCardFrame_all.GetComponentsInChildren<card>();
        int len = cras.Length;
        int[] numbers = new int[len];
        for (int i = 0; i < len; i++)
        {
            numbers[i] = cras[i]._number;
        }
        if (sort)
        {
            System.Array.Sort(numbers);
        }
        foreach (var cra in cras)
        {
            cra.DestroyMySelf();
        }
        for (int i = 0; i < len; i++)
        {
            CreatHandCard(numbers[i]);
        }
    }
    public void CreatHandCard(int cardNumber)
    {
        // Skips empty slots, a full hand (_limitAmout at 16) and cards with no stock left.
        if (cardNumber != 99 && _limitAmout < hand && amouts[cardNumber] > 0)
        {
            AmoutChange(cardNumber, false);
            GameObject card = Instantiate(this.card, _handCardFrame_all.transform);
            card.GetComponent<Image>().sprite = sprites[cardNumber];
            // Amount 0 marks this as a hand copy, so it can never deal another card itself.
            card.GetComponent<card>().SetCards2(cards[cardNumber].GetInfo(), cards[cardNumber].GetName(), cardNumber, 0, this.gameObject, _tips);
        }
    }
    void LoadLibCardFromArray()//库存
    {
        for (int i = 0; i < _librays.Length; i++)
        {
            _librays[i].GetComponent<Image>().sprite = sprites[i];
            _librays[i].GetComponent<card>().SetCards2(cards[i].GetInfo(), cards[i].GetName(), i, amouts[i], this.gameObject,_tips);
            gameObjects.Add(_librays[i]);
        }
    }
    void LoadLibCard()//这个LOAD是库存卡
    {
        int index = 0;
        foreach (Transform temp in _LibCardFrame_all.transform)
        {
            temp.GetComponent<Image>().sprite = sprites[index];
            temp.GetComponent<card>().SetCards2(cards[index].GetInfo(), cards[index].GetName(), index, amouts[index], this.gameObject, _tips);
            gameObjects.Add(temp.gameObject);
            index++;
        }
    }
    private void CreatLibCard()
    {
        // One library button per definition, added in index order so that its position in
        // gameObjects matches its card number.
        for (int i = 0; i < cards.Count; i++)
        {
            GameObject card = Instantiate(card2, _LibCardFrame_all.transform);
            card.GetComponent<Image>().sprite = sprites[i];
            card.GetComponent<card>().SetCards2(cards[i].GetInfo(), cards[i].GetName(), i, amouts[i], this.gameObject, _tips);
            gameObjects.Add(card);
        }
    }
    void CreatHandCards()
    {
        for (int i = 0; i < amouts_hand.Length; i++)
        {
            CreatHandCard(amouts_hand[i]);
        }
    }
    public void DestroyHandCards()
    {
        card[] cras = _handCardFrame_all.GetComponentsInChildren<card>();
        foreach (var card in cras)
        {
            card.DestroyMySelf();                     
        }
    }
    public void Cancel()
    {
        // Discards unsaved hand edits: destroying the hand cards refunds their stock, then the
        // saved layout is reloaded and dealt again.
        DestroyHandCards();
        LoadHandCardsAmouts();
        CreatHandCards();
        SetSaveButtonActive(false);
    }
    public void AmoutChange(int cardNumber, bool i)//卡片计数（i为true，实体变存储并+1,i为false，存储变实体并-1;
    {
        if (i)
        {
            amouts[cardNumber]++;
            _limitAmout--;
        }
        else
        {
            amouts[cardNumber]--;
            _limitAmout++;
        }
        // Redraws the count badge on that card's library button after each move.
        gameObjects[cardNumber].GetComponent<card>().CreatAmoutCound(amouts[cardNumber]);
    }
    public void SetSaveButtonActive(bool active = true)
    {
        button.SetActive(active);
    }
    public void OpenLibrary(int number)
    {
        // Remembers which slot the picker serves; SetCard writes into that slot.
        button_library = number;
        animator.SetTrigger("apair");
    }
    bool ableSetCard = true;
    public void SetCard(int cardNumber)
    {
        // The flag blocks re-entry. The value 99 clears the slot, a card with stock is taken from
        // stock and placed in the slot, and a card with no stock leaves the slot unchanged. In
        // every case the slot buttons reload and the picker closes.
        if (ableSetCard)
        {
            ableSetCard = false;
            if (cardNumber == 99)
            {
                amouts_hand[button_library] = cardNumber;
                SaveHandCards();
            }
            else if (amouts[cardNumber] > 0)
            {

                AmoutChange(cardNumber, false);
                // Keeps _amout in step even on buttons without amoutCound, whose CreatAmoutCound
                // does nothing.
                gameObjects[cardNumber].GetComponent<card>().SetAmout(amouts[cardNumber]);       
                amouts_hand[button_library] = cardNumber;
                SaveHandCards();

            }
            CardsButtons.instance.ReloadButtonImages();
            animator.SetTrigger("disapair");
            try
            {
                // Any exception from CaraMove.instance.ReloadCards is ignored, so the flag below
                // is still reset.
                CaraMove.instance.ReloadCards();
            }
            catch
            {
            }
            ableSetCard = true;
        }
    }
}
