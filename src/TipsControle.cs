/*
 * Builds and shows a list of tip panels. In Awake, _amouts copies of a tip prefab are created
 * under this transform, and each is filled by the Tips method matching _tpisType, using its index
 * i. All tips start hidden. SetVisible and SetVisible_combo show one tip at a time, and SetColor
 * tints a visible tip with a highlight colour. The testKeys and challenge types also register this
 * object in a static field. With debuff set, Start replaces the list one frame later with a single
 * debuff tip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TipsControle : MonoBehaviour
{
    public GameObject _tips;
    public   GameObject _tips_back;
    public GameObject _tips_mouse;
    public List<GameObject> gameObjects;
    /// <summary>
    /// Filled by hand, not by CreatTips. It is used only by SetVisible_combo and SetAllEnabl_combo.
    /// </summary>
    public  List<GameObject> gameObjects_123;
    /// <summary>
    /// Number of tips that CreatTips creates. It is also the range of the index i passed to each
    /// Tips text method.
    /// </summary>
    public int _amouts;
    public static TipsControle instance_challenge;
    public static TipsControle instance_test;
    public   Tips.Language language;
    public  TpisType _tpisType;
    /// <summary>
    /// Stays at the default (0,0,0,0) unless the type is testKeys or challenge. With any other
    /// type, SetColor makes the tip's image fully transparent.
    /// </summary>
    Color color;
    public GameObject particle;
    [Header("debuff")]
    public  bool debuff;
    public enum TpisType
    {
        cardsTips,
        statesTips,
        bossTips,
        cardsTipsForGame,
        combosTips,
        talents,
        testKeys,
        computer,
        debuff,
        challenge,
        bossTips_atk,
        bossTips_cover,
        bossTips_casting
    }
    public bool _CreatTips = true;
    private void Awake()
    {
        if (_CreatTips)
        {
            CreatTips();
        }
    }
    private void Start()
    {
        if (debuff)
        {
            StartCoroutine(debuffTips());
        }
    }
    void CreatTips()
    {

        gameObjects = new List<GameObject>();
        for (int i = 0; i < _amouts; i++)
        {
            // For testKeys, indices 0, 1 and 2 use the mouse prefab with sprites 2, 3 and 4, and
            // index 7 uses the back prefab. With _amouts = 9, indices 3 to 6 and 8 get the plain
            // _tips prefab.
            if (_tpisType == TpisType.testKeys)
            {
                switch (i)
                {
                    case 0:
                        GameObject game = Instantiate(_tips_mouse, transform);
                        game.GetComponent<Tips>().image.sprite = game.GetComponent<Tips>().sprites[2];
                        gameObjects.Add(game);
                        break;
                    case 1:
                        GameObject game_1 = Instantiate(_tips_mouse, transform);
                        game_1.GetComponent<Tips>().image.sprite = game_1.GetComponent<Tips>().sprites[3];
                        gameObjects.Add(game_1);
                        break;
                    case 2:
                        GameObject game_2 = Instantiate(_tips_mouse, transform);
                        game_2.GetComponent<Tips>().image.sprite = game_2.GetComponent<Tips>().sprites[4];
                        gameObjects.Add(game_2);
                        break;
                    case 7:
                        gameObjects.Add(Instantiate(_tips_back, transform));
                        break;
                    default:
                        gameObjects.Add(Instantiate(_tips, transform));
                        break;
                }
            }
            else
            {
                gameObjects.Add(Instantiate(_tips, transform));
            }

            // gameObjects[i] is the tip added just above, so the index passed to the text method
            // matches the creation order.
            switch (_tpisType)
            {
                case TpisType.cardsTips:
                    gameObjects[i].GetComponent<Tips>().ResetTexts(language, i, true);
                    break;
                case TpisType.statesTips:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_states(language, i);
                    break;
                case TpisType.bossTips:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_boss(language, i);
                    break;
                case TpisType.cardsTipsForGame:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_cardsForGame(language, i);
                    break;
                case TpisType.combosTips:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_CombosStates(language, i);
                    break;
                case TpisType.talents:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_talents(language, i);
                    break;
                case TpisType.testKeys:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_testKeys(language, i);
                    // Roughly (0, 1, 0.78) with alpha about 0.22. SetColor later applies it as the
                    // highlight.
                    color = new Color(0, 1f, 200f / 255, 55f / 255);
                    // The static field is set on every pass of the loop, always to this same
                    // object. A zero _amouts sets no instance.
                    instance_test = this;
                    break;
                case TpisType.computer:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_computer(language, i);
                    break;
                case TpisType.debuff:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_debuff(language, i);
                    break;
                case TpisType.challenge:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_challengeKeys(language, i);
                    color = new Color(0, 1f, 200f / 255, 55f / 255);
                      instance_challenge=this;
                    break;
                case TpisType.bossTips_atk:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_boss_atk(language, i);
                    break;
                case TpisType.bossTips_cover:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_boss_cover(language, i);
                    break;
                case TpisType.bossTips_casting:
                    gameObjects[i].GetComponent<Tips>().ResetTexts_boss_cast(language, i);
                    break;
            }
            try
            {
                // Runs inside the loop, so every tip created so far is hidden again. When the loop
                // ends, all tips are inactive.
                SetAllEnabl();
            }
            catch { }
        }
    }

    /// <summary>
    /// Hides all tips first, so only tip number remains visible, or none if visible is false.
    /// </summary>
    public void SetVisible(int number, bool visible)
    {
        SetAllEnabl();
        gameObjects[number].SetActive(visible);
    }

    public void SetVisible_combo(int number, bool visible)
    {
        // Save slot 13 selects the list. A value of 0 uses the tips built here, and any other
        // value uses the hand-filled gameObjects_123.
        if (OptionControle.instance._savePoints[13] == 0)
        {
            SetAllEnabl();
            gameObjects[number].SetActive(visible);
            return;
        }
        SetAllEnabl_combo();
        gameObjects_123[number].SetActive(visible);
    }
    /// <summary>
    /// Shows the tip without hiding the others, so several tips can be visible together.
    /// </summary>
    public void SetVisible(int number)
    {
        gameObjects[number].SetActive(true);
    }
    public  void SetColor(int number)
    {
        // Inactive tips are skipped, so only a tip already shown gets the particle and the tint.
        if (gameObjects[number].activeSelf)
        {
            Instantiate(particle, gameObjects[number].transform);
            gameObjects[number].GetComponent<UnityEngine.UI.Image>().color = color;
        }
    }
    IEnumerator setsiblingindex(int number)
    {
        yield return new WaitForSeconds(1);
        // After one second, moves the tip to sibling index gameObjects.Count - 1.
        gameObjects[number].transform.SetSiblingIndex(gameObjects.Count - 1);
    }
    public  void SetAllEnabl()
    {
        foreach (var item in gameObjects)
        {
            item.gameObject.SetActive(false);
        }
    }
    public  void SetAllEnabl_combo()
    {
        foreach (var item in gameObjects_123)
        {
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Started from Start when debuff is set. The list is replaced with one new tip, so tips built
    /// in Awake stay as children but are no longer reached through gameObjects.
    /// </summary>
    IEnumerator debuffTips()
    {
        // Delays the rest of the coroutine by one frame before BuffControle._image_back is read.
        yield return 0;
        gameObjects = new List<GameObject>();
        gameObjects.Add(Instantiate(_tips, transform));
            switch (_tpisType)
            {
                case TpisType.debuff:
                    gameObjects[0].GetComponent<Tips>().ResetTexts_debuff(language, GetComponent<BuffControle>()._image_back);
                    break;
            }
            try
            {
                SetAllEnabl();
            }
            catch { }
    }
}
