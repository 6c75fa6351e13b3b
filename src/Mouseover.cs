/*
 * Shows or hides a tip, or plays and stops an animation, while the mouse is over this object's
 * collider. _type chooses the behaviour and _number selects which tip or animation.
 */
using UnityEngine;

public class MouseOver : MonoBehaviour
{
    public enum Type
    {
        Tips,
        Course,
        Tips_abc,
    }//类型

    public Type _type;

    /// <summary>
    /// 提示类型相关
    /// </summary>
    public GameObject _tips;
    public int _number;

    public playAnimation _playAnimation;


    public void  In()
    {
        // Failures on entry, such as a missing TipsControle or an unset reference, print a label
        // for each case; the same failures in Out are ignored silently.
        switch (_type)
        {
            //Tips类型
            case Type.Tips:
                try { _tips.GetComponent<TipsControle>().SetVisible(_number, true); } catch { print("wrong0?"); }
                break;
            case Type.Course:
                //Course类型
                try { _playAnimation.Play(_number); } catch { print("wrong1?"); }
                break;
            case Type.Tips_abc:
                //Tips_abc类型
                try { _tips.GetComponent<TipsControle>().SetVisible_combo(_number, true); }catch { print("wrong2?"); }
                break;
            default:
                break;
        }

    }
    /// <summary>
    /// 鼠标移出效果
    /// </summary>
    public void Out()
    {
        switch (_type)
        {
            //Tips类型
            case Type.Tips:
                try { _tips.GetComponent<TipsControle>().SetVisible(_number, false); } catch { }
                break;
            //Course类型
            case Type.Course:
                try { _playAnimation.Stop(); } catch { }
                break;
            case Type.Tips_abc:
                //Tips_abc类型
                try { _tips.GetComponent<TipsControle>().SetVisible_combo(_number, false); } catch { }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Unity calls these for the object's collider; In and Out are public, so other code can also
    /// trigger the same effects directly.
    /// </summary>
    protected void OnMouseEnter()
    {
        In();
    }
    protected void OnMouseExit()
    {
        Out();
    }
}
