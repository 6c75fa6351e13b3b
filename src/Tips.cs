/*
 * Fills tip panels with text from built-in string tables, chosen by a display language and an
 * entry index. Each public ResetTexts method maps the Language value to one table per label and
 * copies the entry at the given index into _text_0, and for some categories a matching entry from
 * a second table into _text_1. The index must therefore be valid in every table a call touches,
 * and the tables for one language often differ in length from the others. The challenge method
 * also swaps the image between two sprites. The plain ResetTexts method hides one label and then
 * deactivates the whole panel. Nothing is kept between calls except what was last written to the
 * Unity objects, so each call simply overwrites the previous one.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every table is a private instance array set up when the component is created. Public methods
/// only choose which array and index feed which label. No method keeps its own state.
/// </summary>
public class Tips : MonoBehaviour
{
    /// <summary>
    /// Each switch below tests these ordinals: simplified is 0, traditional 1 and english 2. A
    /// Language cast from any other integer reaches the default branch, which writes no text.
    /// </summary>
    public enum Language { simplified, traditional, english };
    /// <summary>
    /// _text_0 gets the main entry, and _text_1 gets the paired detail entry where a method has
    /// one. Among the public methods only ResetTexts touches _text_2, and only to hide it. Each
    /// label a call writes must be assigned, or the write throws before any later step of that call
    /// runs.
    /// </summary>
    public Text _text_0, _text_1, _text_2;
    /// <summary>
    /// Only ResetTexts_challengeKeys changes this image's sprite.
    /// </summary>
    public Image image;
    /// <summary>
    /// Must hold at least two sprites. Slot 0 is shown for challenge index 0 and slot 1 for any
    /// positive challenge index.
    /// </summary>
    public Sprite[] sprites;
    /// <summary>
    /// Shows one challenge line and marks it with one of two sprites. For example, simplified with
    /// array 2 writes challenge_info_sim[2] into _text_0 and shows sprites[1]. Array 0 writes entry
    /// 0 and shows sprites[0].
    /// </summary>
    public void ResetTexts_challengeKeys(Language _Language,int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(challenge_info_sim, array);
                break;
            case 1:
                SetText_0(challenge_info_tra, array);
                break;
            case 2:
                SetText_0(challenge_info_eng, array);
                break;
            // An unknown language writes no text here, but the sprite step below still runs and
            // changes the image.
            default:
                break;
        }
        // Turns the index into a flag: 1, 2 or 11 all become 1, and 0 stays 0. A negative index
        // never reaches this line for a known language, because the text lookup above throws
        // first.
        if (array > 0) array = 1;
        else array = 0;
        Setimage(array);
    }
    /// <summary>
    /// Writes a key label into _text_0 and its explanation into _text_1 from two tables kept in the
    /// same order. Both simplified tables hold 13 entries, while the traditional and english ones
    /// hold 12. Index 12 therefore works only in simplified and throws in the other two before
    /// _text_1 is written.
    /// </summary>
    public void ResetTexts_testKeys(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                // The label comes first, so if the explanation lookup failed, _text_0 would
                // already show the new label.
                SetText_0(testKeys_sim, array);
                SetText_1(testKeys_info_sim, array);
                break;
            case 1:
                SetText_0(testKeys_tra, array);
                SetText_1(testKeys_info_tra, array);
                break;
            case 2:
                SetText_0(testKeys_eng, array);
                SetText_1(testKeys_info_eng, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Writes a talent title and its description. Both simplified tables hold 13 entries. The
    /// traditional and english title tables hold 12, but their description tables hold only 4. So
    /// for those languages, an index from 4 to 11 sets the title and then throws on the
    /// description, leaving _text_1 with its previous text.
    /// </summary>
    public void ResetTexts_talents(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(talents_title_sim, array);
                SetText_1(talents_sim, array);
                break;

            case 1:
                SetText_0(talents_title_tra, array);
                SetText_1(talents_tra, array);
                break;
            case 2:
                SetText_0(talents_title_eng, array);
                SetText_1(talents_eng, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// All three computer tables hold 12 entries, so indices 0 to 11 work in every language.
    /// </summary>
    public void ResetTexts_computer(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(computer_sim, array);
                break;

            case 1:
                SetText_0(computer_tra, array);
                break;
            case 2:
                SetText_0(computer_eng, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// All three debuff tables hold the same 14 strings. Several entries are a single space, which
    /// makes the label look empty without setting it to an empty string.
    /// </summary>
    public void ResetTexts_debuff(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(debuff_sim, array);
                break;

            case 1:
                SetText_0(debuff_tra, array);
                break;
            case 2:
                SetText_0(debuff_eng, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Every branch reads boss_sim, so a known language never changes the result; only an unknown
    /// value, which writes nothing, does. Valid boss indices are 0 to 8.
    /// </summary>
    public void ResetTexts_boss(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(boss_sim, array);
                break;

            case 1:
                SetText_0(boss_sim, array);
                break;
            case 2:
                SetText_0(boss_sim, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Same pattern as ResetTexts_boss, but reads boss_sim_atk. Its 9 entries follow the same
    /// order, so one boss index picks matching lines across all four boss tables.
    /// </summary>
    public void ResetTexts_boss_atk(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(boss_sim_atk, array);
                break;

            case 1:
                SetText_0(boss_sim_atk, array);
                break;
            case 2:
                SetText_0(boss_sim_atk, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Reads boss_sim_cover for every known language, with the same 0 to 8 index range as the other
    /// boss methods.
    /// </summary>
    public void ResetTexts_boss_cover(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(boss_sim_cover, array);
                break;

            case 1:
                SetText_0(boss_sim_cover, array);
                break;
            case 2:
                SetText_0(boss_sim_cover, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Reads boss_sim_casting for every known language, with the same 0 to 8 index range as the
    /// other boss methods.
    /// </summary>
    public void ResetTexts_boss_cast(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(boss_sim_casting, array);
                break;

            case 1:
                SetText_0(boss_sim_casting, array);
                break;
            case 2:
                SetText_0(boss_sim_casting, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// The simplified table holds 8 entries, while the traditional and english tables hold 5.
    /// Indices 5 to 7 exist only in simplified.
    /// </summary>
    public void ResetTexts_states(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(states_sim, array);
                break;

            case 1:
                SetText_0(states_tra, array);
                break;
            case 2:
                SetText_0(states_eng, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Writes only the main card text. Unlike ResetTexts, it leaves _text_1, label visibility and
    /// the panel itself untouched. vs_sim holds 17 entries, while vs_tra and vs_eng hold 3 empty
    /// strings, so for those languages any index above 2 throws.
    /// </summary>
    public void ResetTexts_cardsForGame(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(vs_sim, array);
                break;

            case 1:
                SetText_0(vs_tra, array);
                break;
            case 2:
                SetText_0(vs_eng, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// comboStates_sim holds 20 entries, while the traditional and english tables hold 14 entries
    /// each with identical text. Indices 14 to 19 exist only in simplified.
    /// </summary>
    public void ResetTexts_CombosStates(Language _Language, int array)
    {
        switch ((int)_Language)
        {
            case 0:
                SetText_0(comboStates_sim, array);
                break;

            case 1:
                SetText_0(comboStates_tra, array);
                break;
            case 2:
                SetText_0(comboStates_eng, array);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Writes a card's main text and its role text from tables kept in the same order, hides one of
    /// the two lower labels, then deactivates this component's GameObject. With roleAble true,
    /// _text_2 is hidden and the role text in _text_1 stays visible. With false, _text_1 is hidden
    /// even though it was just written. Nothing in this class turns either label or the GameObject
    /// back on.
    /// </summary>
    public void ResetTexts(Language _Language, int array,bool roleAble = false)
    {
        switch ((int)_Language)
        {
            case 0:
                // In simplified, index 16 writes the experience text into _text_0 and an empty
                // string into _text_1, since both tables have 17 entries.
                SetText_0(vs_sim, array);
                SetText_1(vs_role_sim, array);
                if(roleAble)_text_2.gameObject.SetActive(false);
                else _text_1.gameObject.SetActive(false);
                break;

            case 1:
                // vs_tra and vs_role_tra each hold 3 empty strings, so only indices 0 to 2 work
                // here.
                SetText_0(vs_tra, array);
                SetText_1(vs_role_tra, array);
                if (roleAble) _text_2.gameObject.SetActive(false);
                else _text_1.gameObject.SetActive(false);
                break;
            case 2:
                SetText_0(vs_eng, array);
                SetText_1(vs_role_eng, array);
                if (roleAble) _text_2.gameObject.SetActive(false);
                else _text_1.gameObject.SetActive(false);
                break;
            default:
                break;
        }
        // Runs for every language, including an unknown one, unless a lookup above threw first.
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Uses the value as a direct index into sprites, with no bounds handling; its only caller
    /// passes 0 or 1.
    /// </summary>
    void Setimage(int array)
    {
        image.sprite = sprites[array];
    }
    /// <summary>
    /// All public methods use this helper. An index outside the table, including any negative one,
    /// throws IndexOutOfRangeException before the label changes.
    /// </summary>
    void SetText_0(string[] _string, int array)
    {
        _text_0.text = _string[array];
    }
    /// <summary>
    /// Behaves like SetText_0 but writes _text_1. Callers always invoke it after SetText_0, so a
    /// failure here leaves _text_0 already updated.
    /// </summary>
    void SetText_1(string[] _string, int array)
    {
        _text_1.text = _string[array];
    }
    void SetText_2(string[] _string, int array)
    {
        _text_2.text = _string[array];
    }
    /// <summary>
    /// Holds 17 card descriptions: 16 skill entries followed by one experience entry. Names and
    /// numbers are wrapped in Unity rich-text color tags. Padding newline pieces keep most skill
    /// entries at seven lines.
    /// </summary>
    string[] vs_sim = new string[]
    {
        "<color=#47FFA2>波纹</color>\n" +
        "丢出一枚飞行道具,以击中的敌方目标为中心造成范围伤害;\n" +
        "\n" +
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>107</color>;\n" +
        "技能冷却：<color=#47FFA2>60</color>。",
        "<color=#47FFA2>三叉戟</color>\n" +
        "丢出三枚飞行道具;\n" +
        "\n" +
        "\n" +
        "\n" + 
        "威力：<color=#47FFA2>71</color>/枚;\n" +
        "技能冷却：<color=#47FFA2>60</color>。",
        "<color=#47FFA2>吸引</color>\n"+
        "大范围攻击;\n"+
        "吸引小型单位;\n"+
        "\n\n"+
        "威力：<color=#47FFA2>70</color>;\n"+
        "技能冷却：<color=#47FFA2>60</color>。",
        "<color=#47FFA2>回复药</color>\n" +
        "立刻回复生命;\n" +
        "\n" +
        "\n" +
        "\n" +
        "恢复力:<color=#47FFA2>200</color>;\n" +
        "技能冷却：<color=#47FFA2>60</color>。",
        "<color=#47FFA2>圣盾</color>\n" +
        "附加一个永久护盾,可以抵消一次伤害;\n" +
        "无法叠加;\n" +
        "无法抵消击退效果;\n" +
        "\n" +
        "\n" +
        "技能冷却：<color=#47FFA2>240</color>。",
        "<color=#47FFA2>一闪</color>\n"+
        "快速移动一段距离,并且对路径上的所有敌方单位造成伤害;\n"+
        "行进中不会被敌方单位阻挡;\n"+
        "行进中无敌;\n" +
        "\n"+
        "威力：<color=#47FFA2>468</color>;\n"+
        "技能冷却：<color=#47FFA2>120</color>。",
        "<color=#47FFA2>次元斩</color>\n" +
        "角色短暂消失并对前方范围内敌方单位进行七次攻击;\n" +
        "\n" +
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>60</color>/次;\n" +
        "技能冷却：<color=#47FFA2>120</color>。",
        "<color=#47FFA2>逾波</color>\n" +
        "三秒后,以自身为中心进行小范围攻击;\n" +
        "\n" +
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>368</color>;\n" +
        "技能冷却：<color=#47FFA2>120</color>。",
        "<color=#47FFA2>恢复药</color>\n"+
        "持续恢复生命值,持续15秒;\n"+
        "满血使用额外延长10秒;\n"+
        "最多同时拥有6个该技能的回复效果;\n"+
        "\n"+
        "恢复力:<color=#47FFA2>15</color>/秒;\n"+
        "技能冷却：<color=#47FFA2>120</color>。",
        "<color=#47FFA2>震慑</color>\n" +
        "以自身为中心进行大范围攻击;\n" +
        "\n" +
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>174</color>;\n" +
        "技能冷却：<color=#47FFA2>180</color>。",
        "<color=#47FFA2>黑洞</color>\n" +
        "前方小范围持续伤害;\n" +
        "持续4秒;\n" +
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>88</color>/秒;\n" +
        "技能冷却：<color=#47FFA2>180</color>。",
        "<color=#47FFA2>不死鸟</color>\n" +
        "召唤一只凤凰进行直线攻击;\n" +
        "每对一个敌方单位造成伤害,则在伤害点留下一个持续10秒的余火;\n" +
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>52</color>/秒;\n" +
        "技能冷却：<color=#47FFA2>180</color>。",
        "<color=#47FFA2>反馈</color>\n"+
        "对前方扇形区域敌方单位释放倒计时Debuff，持续5秒;\n"+
        "在倒计时结束后,造成影响时间内所受伤害总和50%的伤害;\n"+
        "反馈造成伤害时必定破甲;\n" +
        "\n"+
        "\n"+
        "技能冷却：<color=#47FFA2>240</color>。",
        "<color=#47FFA2>大玉</color>\n" +
        "释放缓慢移动的大球,周期性对接触的敌人造成伤害;\n" +
        "持续5秒;\n" +
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>540</color>/秒;\n" +
        "技能冷却：<color=#47FFA2>240</color>。",
        "<color=#47FFA2>熊</color>\n" +
        "前方矩形区域的八次伤害;\n" +
        "\n" +
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>112</color>/次;\n" +
        "技能冷却：<color=#47FFA2>240</color>。",
        "<color=#47FFA2>七闪</color>\n"+
        "快速移动一段距离,并且对路径上的所有敌方单位造成伤害;\n"+
        "连续进行七次;\n" +
        "行进中不会被敌方单位阻挡;\n"+
        "需要操控方向;\n"+
        "威力：<color=#47FFA2>226</color>/次;\n"+
        "技能冷却：<color=#47FFA2>300</color>。",
        "战斗所获的经验,经验提升角色等级,等级提升会增加HP上限和states点数的获得.\n" +
        "\n" +
        "\n" +
        "\n" +
        "\n"
    };
    /// <summary>
    /// Three empty strings, so traditional card lookups accept only indices 0 to 2.
    /// </summary>
    string[] vs_tra = new string[]
    {
        "",
        "",
        ""
    };
    /// <summary>
    /// Also three empty strings, with the same 0 to 2 range as vs_tra.
    /// </summary>
    string[] vs_eng = new string[]
    {
        "",
        "",
        ""
    };

    /// <summary>
    /// Follows vs_sim index for index. Entry i gives a colored trigger condition and its effect for
    /// the card at vs_sim[i]. The last entry is empty to pair with the experience text.
    /// </summary>
    string[] vs_role_sim = new string[]
    {
    "<color=#47FFA2>命中敌方单位</color>\n\n" +
    "范围内每一个敌方单位都会额外引发一次范围略小的攻击。\n\n",
    "<color=#47FFA2>命中敌方单位</color>\n\n" +
    "分裂出额外两枚飞行道具。\n\n",
    "<color=#47FFA2>命中无法吸引的单位</color>\n\n" +
    "额外以目标为中心造成一次小范围伤害;\n\n",
    "<color=#47FFA2>血量低于30%时使用</color>\n\n" +
    "本次回复效果提升100%。\n\n",
    "<color=#47FFA2>释放护盾时会附加一个Buff,持续10秒\n" +
    "Buff持续时间内受到攻击</color>\n\n" +
    "以自身为圆心释放小范围攻击;\n" +
    "威力：409。"+
    "",
    "<color=#47FFA2>技能发生暴击</color>\n\n" +
    "自动释放一次本技能;\n" +
    "最多触发两次。\n"+
    "",
    "<color=#47FFA2>使用技能躲避伤害</color>\n\n" +
    "附加必定双击的Buff;持续3秒;\n" +
    "触发一次。\n"+
    "",
    "<color=#47FFA2>命中敌方单位</color>\n\n" +
    "使下一个技能的伤害提升80%;持续30秒。\n\n",
    "<color=#47FFA2>满血时使用</color>"+
    "提升ATK20点,持续10秒。\n\n"+
    "<color=#47FFA2>持续时间内受到伤害</color>"+
    "延长5秒回复时间。\n"+
    "<color=#47FFA2>该技能Buff的数量达到上限时，使用该技能</color>"+
    "延长5秒回复时间。\n" +
    "持续时间最多45秒。\n",
    "<color=#47FFA2>每命中敌方单位</color>\n\n" +
    "减少所有技能的5%的冷却时间。\n" +
    "最多不超过50%\n",
    "<color=#47FFA2>全程命中敌方单位</color>\n\n" +
    "额外释放一个有回复效果的黑洞，持续4秒\n" +
    "恢复力等同实际威力。\n\n",
    "<color=#47FFA2>单个余火有效伤害时间大于5秒</color>\n\n" +
    "提升ATK50点,持续5秒;\n" +
    "触发一次。\n",
    "<color=#47FFA2>当反馈造成的实际伤害高于1500</color>\n\n" +
    "对该单位额外附加一次该技能;\n" +
    "重复触发,每次触发会增加70%的阈值。\n",
    "<color=#47FFA2>命中敌方单位</color>\n\n" +
    "每命中一个单位都会降低大玉的移动速度。\n\n",
    "<color=#47FFA2>八次攻击全部命中敌方单位</color>\n\n" +
    "附加一层熊灵Buff:所有类型的攻击有概率造成额外范围伤害,持续20秒；\n" +
    "威力：26*Buff层数/秒，最多三层。",
    "<color=#47FFA2>七次攻击全部命中敌方单位</color>\n\n" +
    "附加必定暴击的Buff;\n" +
    "持续6秒;\n" +
    "触发一次。\n"+
    "",
    ""
    };
    /// <summary>
    /// These two role tables hold three empty strings each, matching the length of vs_tra and
    /// vs_eng.
    /// </summary>
    string[] vs_role_tra = new string[]{ "","","" };
    string[] vs_role_eng = new string[]{ "","","" };

    /// <summary>
    /// Most entries start with a stat code, a newline, then a description. Index 6 has no code
    /// line.
    /// </summary>
    string[] states_sim = new string[]
    {
        "ATK\n威力和恢复力的基数",
        "CRT\n造成伤害时发生暴击的几率",
        "CHD\n暴击时的额外伤害倍率  ",
        "BLC\n攻击浮动和提升技能冷却的效率",
        "AAG\n双击:发动两次攻击或技能的几率",
        "属性点\n每等级获得2点",
        "每个教程关卡提供1点",
        "CE\n战力的模拟值"
    };

    /// <summary>
    /// Five entries worded differently from states_sim. states_eng holds the same five strings.
    /// </summary>
    string[] states_tra = new string[]
    {
        "ATK\n提升所有伤害的基数",
        "CRT\n提升暴击的几率",
        "CHD\n提升暴击时的额外伤害倍率  ",
        "BLC\n提升攻击浮动的下限,稍微提升卡牌获取速度",
        "AAG\n提升双击的几率;额外发动一次同类型的攻击"
    };
    string[] states_eng = new string[]
    {
        "ATK\n提升所有伤害的基数",
        "CRT\n提升暴击的几率",
        "CHD\n提升暴击时的额外伤害倍率  ",
        "BLC\n提升攻击浮动的下限,稍微提升卡牌获取速度",
        "AAG\n提升双击的几率;额外发动一次同类型的攻击"

    };
    

    /// <summary>
    /// Twenty combo descriptions. Most start with two blank lines, then stat lines and a short
    /// action note. The last entry explains the status terms that the earlier entries mention.
    /// </summary>
    string[] comboStates_sim = new string[]
    {
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>13</color>/次;\n"+
        "冷却：1/次;\n"+
        "破甲：1/次;\n"+
        "\n"+
        "很快的双击.\n"+
        "\n"
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>28</color>;\n"+
        "冷却：1;\n"+
        "破甲：1;\n"+
        "\n"+
        "普通的一击.\n"+
        "\n"
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>28</color>;\n"+
        "冷却：1;\n"+
        "破甲：1;\n"+
        "\n"+
        "普通的一击.\n"+
        "\n"
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>39</color>;\n"+
        "冷却：1;\n"+
        "破甲：1;\n"+
        "\n"+
        "范围较大的很普通的一击.\n"+
        "\n"
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>9</color>/次;\n"+
        "冷却：<color=#47FFA2>3</color>/次;\n"+
        "破甲：1/次;\n"+
        "扩散+1;\n"+
        "\n"+
        "一边移动一边对自身周围发起(3+“扩散”)次攻击.\n"+
        ""
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>22</color>/次;\n"+
        "冷却：<color=#47FFA2>2</color>/次;\n"+
        "破甲：1/次;\n"+
        "扩散+1;\n"+
        "\n"+
        "自身为中心对周遭发起(3+“扩散”)次攻击.\n"
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>44</color>/次;\n"+
        "冷却：<color=#FF6161>0</color>;\n"+
        "破甲：<color=#47FFA2>2</color>/次;\n"+
        "扩散+1;\n"+
        "\n"+
        "后跳小段距离，并向前方释放(1+“扩散”)次的小范围击退攻击;\n"+
        "短暂无敌."
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>16</color>/蝶;\n"+
        "冷却：<color=#FF6161>0</color>;\n"+
        "破甲：1/蝶;\n"+
        "扩散+1;\n"+
        "\n"+
        "角色为圆心释放(1+“扩散”)*6数量的蝴蝶,并且瞬移小段距离;\n"+
        "短暂无敌."
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>49</color>/次;\n"+
        "冷却：<color=#FF6161>0</color>;\n"+
        "破甲：1/次;\n"+
        "消耗所有扩散层数;\n"+
        "\n"+
        "角色位置释放一个冰龙卷;\n"+
        "冰龙卷会以其自身为中心对周遭发起\n"+
        "(1+“扩散”)次超大范围群体攻击."
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>98</color>;\n"+
        "冷却：<color=#FF6161>0</color>;\n"+
        "破甲：1/次;\n"+
        "消耗所有扩散层数;\n"+
        "\n"+
        "角色位置生成一个持续<color=#47FFA2>5</color>秒的冰环;\n"+
        "冰环总共造成\n"+
        "(1+“扩散”)*威力的伤害"
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>63</color>;\n"+
        "冷却：<color=#FF6161>0</color>;\n"+
        "破甲：<color=#FF6161>0</color>;\n"+
        "集中+1;\n"+
        "\n"+
        "自身为圆心小范围击退伤害;\n"+
        "会击退火龙卷，"+
        "击退的火龙卷会在路径"+
        "上生成余火，造成火龙卷等量的伤害."
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>49</color>/次;\n"+
        "冷却：1;\n"+
        "破甲：<color=#FF6161>0</color>;\n"+
        "集中+1/次;\n"+
        "\n"+
        "近距离三连爆.\n"
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>16</color>/秒;\n"+
        "冷却：<color=#FF6161>0</color>;\n"+
        "破甲：<color=#FF6161>0</color>;\n"+
        "集中+1;\n"+
        "\n"+
        "前方区域释放一个火龙卷，持续<color=#47FFA2>5</color>秒."
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>101</color>;\n"+
        "冷却：1;\n"+
        "破甲：1;\n"+
        "集中+1;\n"+
        "\n"+
        "前方中距离直线攻击;\n"+
        "击中火龙卷会额外引发一次50%伤害的大范围群体攻击."
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>67</color>;\n"+
        "冷却：<color=#FF6161>0</color>;\n"+
        "破甲：<color=#FF6161>0</color>;\n"+
        "消耗所有集中层数;\n"+
        "\n"+
        "释放三枚火球，造成超小范围伤害;\n"+
        "击中火龙卷会额外引发一次50%伤害的大范围群体攻击."
        ,
        "\n"+
        "\n"+
        "威力：<color=#47FFA2>134</color>;\n"+
        "冷却：<color=#FF6161>0</color>;\n"+
        "破甲：<color=#FF6161>0</color>;\n"+
        "消耗所有集中层数;\n"+
        "\n"+
        "释放一枚火球，造成中范围伤害;\n"+
        "击中火龙卷会额外引发一次50%伤害的大范围群体攻击."
        ,
        "\n" +
        "\n" +
        "向指定方向快速移动一段距离;\n" +
        "闪避会打断连段;\n" +
        "闪避有短暂的无敌;\n" +
        "闪避后拥有独特的特殊攻击;\n" +
        "闪避的特殊攻击后可以使用冰蝶系技能;\n"+
        "完美闪避会大幅度提升变身槽的能量;"
        ,
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>16</color>;\n" +
        "冷却：1;\n" +
        "破甲：1;\n" +
        "\n" +
        "<color=#FF6161>闪避中可用</color>\n" +
        "冲刺小段距离后进行击退攻击.\n"
        ,
        "\n" +
        "\n" +
        "威力：<color=#47FFA2>16</color>;\n" +
        "冷却：1;\n" +
        "破甲：1;\n" +
        "\n" +
        "<color=#FF6161>闪避中可用</color>\n" +
        "冲刺小段距离后进行击飞攻击.\n" +
        ""
        ,
        "<color=#47FFA2>扩散</color>:\n" +
        "冰蝶系攻击特有状态,会使冰蝶系连段的攻击次数有不同程度的提升.\n" +
        "<color=#47FFA2>集中</color>:\n" +
        "风焰系攻击特有状态,为风焰系连段提供层数*40%的伤害加成.\n" +
        "<color=#47FFA2>降神</color><color=#FF6161>(未实装)</color>:\n" +
        "每次完整的连段会点亮一颗水晶,根据水晶的构成有不同的效果."
    };

    /// <summary>
    /// Fourteen entries laid out differently from comboStates_sim, with no leading blank lines.
    /// comboStates_eng repeats these strings.
    /// </summary>
    string[] comboStates_tra = new string[]
    {
        "威力值:<color=#47FFA2>72</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:中偏大;\n"+
        "虽然看起来是两次攻击,其实只有一次."
        ,
        "威力值:<color=#47FFA2>42</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:中;\n"+
        "普通的一击."
        ,
        "威力值:<color=#47FFA2>60</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:中;\n"+
        "普通的一击."
        ,
        "威力值:<color=#47FFA2>60</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:小;\n"+
        "范围较大的普通一击."
        ,
        "威力值:<color=#47FFA2>48</color>;\n"+
        "蓄卡:0;\n"+
        "硬直:大;\n"+
        "飞行道具,小范围持续攻击;持续5秒,1次/秒."
        ,
        "威力值:<color=#47FFA2>183</color>;\n"+
        "蓄卡:5;\n"+
        "硬直:很大;\n"+
        "冲刺一小段距离后进行攻击,击飞小型单位;冲刺时有短暂无敌."
        ,
        "威力值:<color=#47FFA2>112</color>;\n"+
        "蓄卡:0;\n"+
        "硬直:中;\n"+
        "前方长距离范围伤害,给击中的敌方单位附加Dot:"+
        "威力值:<color=#47FFA2>8</color>,持续21秒."
        ,
        "威力值:<color=#47FFA2>78</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:大;\n"+
        "一边移动一边对周遭发起三次攻击."
        ,
        "威力值:<color=#47FFA2>10</color>;\n"+
        "蓄卡:0;\n"+
        "硬直:小;\n"+
        "中范围攻击,给击中的敌方单位附加易伤Debuff:"+
        "受到任何直接伤害会附加一次本技能的伤害,持续14秒."
        ,
        "威力值:<color=#47FFA2>428</color>;\n"+
        "蓄卡:5;\n"+
        "硬直:中偏大;\n"+
        "冲刺一小段距离后进行攻击,弹起小型单位;冲刺时有短暂无敌."
        ,
        "威力值:<color=#47FFA2>59</color>;\n"+
        "蓄卡:0;\n"+
        "硬直:小;\n"+
        "召唤一位精灵,与你一起作战,持续28秒."
        ,
        "威力值:<color=#47FFA2>117>;\n"+
        "蓄卡:2;\n"+
        "硬直:小;\n"+
        "以自身为中心对周遭发起四次攻击."
        ,
        "威力值:<color=#47FFA2>81</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:很大;\n"+
        "对前方小范围进行攻击的同时后跳一段距离,击飞小型单位."
        ,
        "威力值:<color=#47FFA2>90>;\n"+
        "蓄卡:2;\n"+
        "硬直:小;\n"+
        "快速移动一段距离,弹起小型单位;有短暂无敌."
    };
    string[] comboStates_eng = new string[]{
        "威力值:<color=#47FFA2>72</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:中偏大;\n"+
        "虽然看起来是两次攻击,其实只有一次."
        ,
        "威力值:<color=#47FFA2>42</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:中;\n"+
        "普通的一击."
        ,
        "威力值:<color=#47FFA2>60</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:中;\n"+
        "普通的一击."
        ,
        "威力值:<color=#47FFA2>60</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:小;\n"+
        "范围较大的普通一击."
        ,
        "威力值:<color=#47FFA2>48</color>;\n"+
        "蓄卡:0;\n"+
        "硬直:大;\n"+
        "飞行道具,小范围持续攻击;持续5秒,1次/秒."
        ,
        "威力值:<color=#47FFA2>183</color>;\n"+
        "蓄卡:5;\n"+
        "硬直:很大;\n"+
        "冲刺一小段距离后进行攻击,击飞小型单位;冲刺时有短暂无敌."
        ,
        "威力值:<color=#47FFA2>112</color>;\n"+
        "蓄卡:0;\n"+
        "硬直:中;\n"+
        "前方长距离范围伤害,给击中的敌方单位附加Dot:"+
        "威力值:<color=#47FFA2>8</color>,持续21秒."
        ,
        "威力值:<color=#47FFA2>78</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:大;\n"+
        "一边移动一边对周遭发起三次攻击."
        ,
        "威力值:<color=#47FFA2>10</color>;\n"+
        "蓄卡:0;\n"+
        "硬直:小;\n"+
        "中范围攻击,给击中的敌方单位附加易伤Debuff:"+
        "受到任何直接伤害会附加一次本技能的伤害,持续14秒."
        ,
        "威力值:<color=#47FFA2>428</color>;\n"+
        "蓄卡:5;\n"+
        "硬直:中偏大;\n"+
        "冲刺一小段距离后进行攻击,弹起小型单位;冲刺时有短暂无敌."
        ,
        "威力值:<color=#47FFA2>59</color>;\n"+
        "蓄卡:0;\n"+
        "硬直:小;\n"+
        "召唤一位精灵,与你一起作战,持续28秒."
        ,
        "威力值:<color=#47FFA2>117>;\n"+
        "蓄卡:2;\n"+
        "硬直:小;\n"+
        "以自身为中心对周遭发起四次攻击."
        ,
        "威力值:<color=#47FFA2>81</color>;\n"+
        "蓄卡:2;\n"+
        "硬直:很大;\n"+
        "对前方小范围进行攻击的同时后跳一段距离,击飞小型单位."
        ,
        "威力值:<color=#47FFA2>90>;\n"+
        "蓄卡:2;\n"+
        "硬直:小;\n"+
        "快速移动一段距离,弹起小型单位;有短暂无敌."};

    /// <summary>
    /// Nine entries, one per boss index. ResetTexts_boss shows them for every known language.
    /// </summary>
    string[] boss_sim = new string[]
    {
        "生命力:3.3"
        ,
        "生命力:3.7"
        ,
        "生命力:3.7"
        ,
        "生命力:<color=#FF6161>7.0</color>"
        ,
        "生命力:4.0"
        ,
        "生命力:3.7"
        ,
        "生命力:2.8"
        ,
        "生命力:4.0"
        ,
        "生命力:<color=#FF6161>7.0++</color>"
    };
    /// <summary>
    /// Holds no entries, so the boss methods show the simplified table for this language; the
    /// same holds for the other traditional and english boss tables.
    /// </summary>
    string[] boss_tra = new string[]
    {
    };
    string[] boss_eng = new string[]
    {
    };

    /// <summary>
    /// Attack notes for the same nine bosses in the same order as boss_sim.
    /// </summary>
    string[] boss_sim_atk = new string[]
    {
        "攻击力:普通"
        ,
        "攻击力:<color=#FF6161>高</color>,避免连续受创"
        ,
        "攻击力:<color=#47FFA2>低</color>,不痛不痒"
        ,
        "攻击力:<color=#FF6161>高</color>,有秒杀可能"
        ,
        "攻击力:<color=#FF6161>中高</color>,避免连续受创"
        ,
        "攻击力:<color=#47FFA2>低</color>,不痛不痒"
        ,
        "攻击力:普通"
        ,
        "攻击力:<color=#FF6161>很高</color>,有秒杀可能"
        ,
        "攻击力:比普通痛一点"
    };
    string[] boss_tra_atk = new string[]
    {
    };
    string[] boss_eng_atk = new string[]
    {
    };

    /// <summary>
    /// Nine cover notes for the same boss order, read by ResetTexts_boss_cover for every known
    /// language.
    /// </summary>
    string[] boss_sim_cover = new string[]
    {
        "躲避或输出二选一的程度"
        ,
        "不能完美躲避的程度"
        ,
        "可以理解的程度"
        ,
        "可以理解的程度"
        ,
        "不能完美躲避的程度"
        ,
        "躲避或输出二选一的程度"
        ,
        "不能完美躲避的程度"
        ,
        "不能完美躲避的程度"
        ,
        "理解不了的程度"
    };
    string[] boss_tra_cover = new string[]
    {
    };
    string[] boss_eng_cover = new string[]
    {
    };
    /// <summary>
    /// Nine casting-speed notes for the same boss order, read by ResetTexts_boss_cast.
    /// </summary>
    string[] boss_sim_casting = new string[]
    {
        "读条速度:普遍小于3秒"
        ,
        "读条速度:普遍小于5秒"
        ,
        "读条速度:普遍小于3秒"
        ,
        "读条速度:普遍小于3秒"
        ,
        "读条速度:普遍小于5秒"
        ,
        "读条速度:普遍等于3秒"
        ,
        "读条速度:普遍小于2秒"
        ,
        "读条速度:普遍小于5秒"
        ,
        "读条速度:普遍等于2秒"
    };
    string[] boss_tra_casting = new string[]
    {
    };
    string[] boss_eng_casting = new string[]
    {
    };
    /// <summary>
    /// Thirteen descriptions that follow talents_title_sim index for index. The last one is a
    /// single space, matching the blank final title.
    /// </summary>
    string[] talents_sim = new string[]
    {
        "附加不屈buff，每一层有<color=#47FFA2>1%</color>几率抵消致死伤害;\n"+
        "每回复<color=#47FFA2>20</color>点生命可以附加一层不屈buff;\n" +
        "至多999层。"
        ,
        "将所造成伤害的<color=#47FFA2>5%</color>转化为生命回复效果;\n" +
        "每叠加一层易伤，给予角色一层增伤buff，每层提供<color=#47FFA2>1%</color>的伤害加成,至多15层。"
        ,
        "每秒回复现有生命<color=#47FFA2>1.2%</color>的生命值。\n" +
        "提升所有生命回复效果<color=#47FFA2>25%</color>。\n" +
        "血量上限增加<color=#47FFA2>30%</color>。"
        ,
        "将受到伤害的<color=#47FFA2>100%</color>反馈给攻击方，反馈的伤害受所有攻击相关属性加成影响。\n" +
        "血量上限增加<color=#47FFA2>30%</color>。"
        ,
        "释放技能会减少所有技能的剩余冷却时间，减少的量为释放的技能其实际冷却时间的<color=#47FFA2>5%</color>。"
        ,
        "每秒减少所有技能2的冷却时间,满血时提升<color=#47FFA2>50%</color>的效果。"
        ,
        "当现有生命值高于血量上限<color=#47FFA2>80%</color>的情况下,根据血量的多少给予角色增伤buff,每层提供<color=#47FFA2>1%</color>的伤害加成,满血为<color=#47FFA2>20</color>层。"
        ,
        "根据玩家的连段数给予角色额外的增伤效果;\n"+
        "大于等于  25连段:<color=#47FFA2>10%</color>增伤效果;\n"+
        "大于等于  75连段:<color=#47FFA2>25%</color>增伤效果;\n"+
        "大于等于150连段:<color=#47FFA2>50%</color>增伤效果;"
        ,
        "将血量上限减少至<color=#47FFA2>30%</color>，伤害提升<color=#47FFA2>25%</color>，并且不会叠加易伤效果。"
        ,
        "使所有技能的冷却时间减少<color=#47FFA2>20%</color>。"
        ,
        "每当连段到达5的倍数,对目标释放一条闪电链,\n" +
        "威力:<color=#47FFA2>78</color>，受所有攻击相关属性加成影响。"
        ,
        "七闪自动锁定目标;\n"+
        "当角色使用技能时,随机附加以下效果之一:\n"+
        "1. 暴击+<color=#47FFA2>6%</color>,持续<color=#47FFA2>30</color>秒\n"+
        "2. ATK +<color=#47FFA2>7</color>,持续<color=#47FFA2>30</color>秒\n"+
        "3. 双击+<color=#47FFA2>7%</color>,持续<color=#47FFA2>30</color>秒 "
        ,
        " "
    };
    /// <summary>
    /// Only four entries, each a name line and a description line. talents_eng follows the same
    /// layout, so translated talent descriptions accept indices 0 to 3 only.
    /// </summary>
    string[] talents_tra = new string[]{
        "反应力\n"+
        "规避伤害的难度"
        , 
        "注意力\n"+
        "攻击方式的多样性"
        , 
        "记忆力\n"+
        "攻击模式的不可预见程度"
        , 
        "分析能力\n"+
        "机制的客观难度"
    };
    string[] talents_eng = new string[]{
        "Reagency\n"+
        "规避伤害的难度"
        , 
        "Focus\n"+
        "攻击方式的多样性"
        , 
        "CHD\n"+
        "攻击模式的不可预见程度  "
        , 
        "Analytical Skill\n"+
        "机制的客观难度"};
    /// <summary>
    /// Thirteen titles. The final single space pairs with the blank last entry of talents_sim.
    /// </summary>
    string[] talents_title_sim = new string[]{
        "不屈"
        ,
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "天宝"
        ,
        "祝祷"
        ,
        " "};
    /// <summary>
    /// Twelve titles. talents_title_eng holds the same list.
    /// </summary>
    string[] talents_title_tra = new string[]{
        "根性"
        ,
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        ,
        "祝祷"};
    string[] talents_title_eng = new string[]{
        "根性"
        ,
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        ,
        "祝祷"};
    /// <summary>
    /// Thirteen key labels, some wrapped in color tags. They follow testKeys_info_sim index for
    /// index.
    /// </summary>
    string[] testKeys_sim = new string[]
    {
        "<color=#73C9A2>J</color>"
        ,
        "<color=#F1C927>K</color>"
        ,
        "<color=#C64B4C>L</color>"
        ,
        "W"
        ,
        "S"
        ,
        "D"
        ,
        "A"
        ,
        "Space"
        ,
        "<color=#C64B4C>R</color>"
        ,
        "1"
        ,
        "2"
        ,
        "3"
        ,
        "4"
    };
    /// <summary>
    /// Holds the same twelve strings as talents_title_tra, and testKeys_eng repeats them.
    /// Translated key lookups accept indices 0 to 11.
    /// </summary>
    string[] testKeys_tra = new string[]{
        "根性"
        ,
        "鏖战"
        , 
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        ,
        "祝祷"
    };
    string[] testKeys_eng = new string[]{
        "根性"
        ,
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        ,
        "祝祷"
    };
    /// <summary>
    /// Thirteen explanations. Entry i describes the key shown at testKeys_sim[i].
    /// </summary>
    string[] testKeys_info_sim = new string[]{
        "普通攻击，连段的起手"
        ,
        "特殊攻击1，11或者1111后使用"
        ,
        "特殊攻击2，11或者1111后使用"
        ,
        "向上移动"
        ,
        "向下移动"
        ,
        "向右移动"
        ,
        "向左移动"
        ,
        "紧急回避。有短暂无敌,可以穿过激光"
        ,
        "大幅度提升攻击力。长连段攻击，精准回避，遭受致死攻击会大大提升积攒速度"
        ,
        "最多可以配置4个技能，释放后进入冷却"
        ,
        "有效攻击和受创掉血可以减少冷却时间"
        ,
        "攻击的【冷却】属性影响技能冷却的速度"
        ,
        "技能不会打断连击（一闪七闪除外）"};
    /// <summary>
    /// Twelve entries, identical to testKeys_tra. testKeys_info_eng matches as well.
    /// </summary>
    string[] testKeys_info_tra = new string[]{
        "根性"
        , 
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        ,
        "祝祷"
    };
    string[] testKeys_info_eng = new string[]{
        "根性"
        ,
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        , "祝祷"
    };
    /// <summary>
    /// Twelve messages, indices 0 to 11, the same length as the traditional and english computer
    /// tables.
    /// </summary>
    string[] computer_sim = new string[]{
        "警告,请回到舱内,不要随意走动影响电力设施运作"
        ,
        "警告，请勿跨越电网！"
        ,
        "侦测设备遭受破坏，启动自动防卫程序"
        ,
        "侦测到培养液泄露，关闭隔绝门阻断扩散"
        ,
        "侦测到培养液扩散，启动消毒程序"
        , 
        "警告，请勿破坏设施，以防发生爆炸"
        ,
        "向左移动"
        ,
        "紧急回避，会打断连段，有短暂无敌"
        ,
        "降灵，大幅度提升攻击力；连段越长积累越快"
        ,
        "技能，消耗能量水晶释放，水晶靠攻击积累"
        ,
        "右移调整卡组顺序"
        ,
        "左移调整卡组顺序"
    };
    string[] computer_tra = new string[]{
        "根性"
        , 
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        ,
        "祝祷"
    };
    string[] computer_eng = new string[]{
        "根性"
        ,
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        ,
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        , "祝祷"
    };
    /// <summary>
    /// Fourteen labels; debuff_tra and debuff_eng hold the same strings in the same order.
    /// </summary>
    string[] debuff_sim = new string[]{
        "易伤"
        ,
        "持续伤害"
        ,
        "抵消致死伤害"
        ,
        "百分比增伤"
        ,
        "每秒回血"
        , " "
        ,
        "百分比增伤"
        ,
        "每秒回复水晶"
        ,
        "百分比增伤"
        , " "
        ,
        "百分比增伤"
        , " "
        , " "
        , " "
    };
    string[] debuff_tra = new string[]{
        "易伤"
        ,
        "持续伤害"
        ,
        "抵消致死伤害"
        , 
        "百分比增伤"
        ,
        "每秒回血"
        , " "
        ,
        "百分比增伤"
        ,
        "每秒回复水晶"
        ,
        "百分比增伤"
        , " "
        ,
        "百分比增伤"
        , " "
        , " "
        , " "
    };
    string[] debuff_eng = new string[]{
        "易伤"
        ,
        "持续伤害"
        ,
        "抵消致死伤害"
        ,
        "百分比增伤"
        ,
        "每秒回血"
        , " "
        ,
        "百分比增伤"
        , 
        "每秒回复水晶"
        , 
        "百分比增伤"
        , " "
        ,
        "百分比增伤"
        , " "
        , " "
        , " " };
    /// <summary>
    /// Only three entries, so simplified challenge indices run from 0 to 2, while the traditional
    /// and english tables accept 0 to 11. Any valid index above 0 also selects sprite 1.
    /// </summary>
    string[] challenge_info_sim = new string[]{
        "无伤"
        ,
        "触发所有的点"
        ,
        "瞬间击杀所有单位"
    };
    /// <summary>
    /// Twelve entries; challenge_info_eng holds the same strings.
    /// </summary>
    string[] challenge_info_tra = new string[]{
        "根性"
        ,
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        , 
        "明快"
        ,
        "火势"
        ,
        "勤俭"
        ,
        "连抽"
        ,
        "祝祷"
    };
    string[] challenge_info_eng = new string[]{
        "根性"
        ,
        "鏖战"
        ,
        "活力"
        ,
        "反射"
        ,
        "循环"
        ,
        "不息"
        ,
        "孤高"
        , 
        "明快"
        ,
        "火势"
        , 
        "勤俭"
        , 
        "连抽"
        ,
        "祝祷"
        };
}
