/*
 * Runs a tutorial: each stage shows a set of tip icons and highlights a tip when the matching
 * input is seen. TestControleListener triggers call Jwasd, Space, Uio or R, which set _lv and
 * choose the visible tips. Update then polls each frame. On Android it reads the floating joystick
 * and CaraMove's current touch input; on any other platform it reads keyboard axes and buttons.
 * Tips are addressed by index: 0 to 2 are the fire buttons, 3 to 6 the directions, 7 dash, 8
 * transform and 9 to 12 the skills.
 */
using UnityEngine;
using static TestControleListener;
using static CaraMove;

public class TestControle : MonoBehaviour
{
    /// <summary>
    /// The current stage decides which inputs are checked each frame.
    /// </summary>
    public lv _lv;
    /// <summary>
    /// One flag per tip index. Only entries 3 to 6 are used, so each direction is highlighted once
    /// for the life of the component.
    /// </summary>
    private bool[] vs;
    public TipsControle tipsControle;

    private void Awake()
    {
        vs = new bool[13];
    }
    private void Update()
    {
        // Any control type other than Android goes to the keyboard path.
        if (CaraMove.instance.controleType == ControleType.Android)
            CheckKeys_android();
        else
            CheckKeys();
    }
    private void CheckKeys()
    {
        switch(_lv)
        {
            case lv.jwasd:
                // The first frame with positive horizontal input highlights tip 5 and sets vs[5],
                // so later frames skip it.
                if (Input.GetAxisRaw("Horizontal") > 0 && !vs[5])
                {
                    vs[5] = true;
                    tipsControle.SetColor(5);
                }
                if (Input.GetAxisRaw("Horizontal") < 0 && !vs[6])
                {
                    vs[6] = true;
                    tipsControle.SetColor(6);
                }
                if (Input.GetAxisRaw("Vertical") > 0 && !vs[3])
                {
                    vs[3] = true;
                    tipsControle.SetColor(3);
                }
                if (Input.GetAxisRaw("Vertical") < 0 && !vs[4])
                {
                    vs[4] = true;
                    tipsControle.SetColor(4);
                }

                // Button tips have no flag and are highlighted again on every press.
                if (Input.GetButtonDown("Fire1"))
                {
                    tipsControle.SetColor(0);
                }
                break;
            case lv.spaceJkl:
                if (Input.GetButtonDown("Fire1"))
                {
                    tipsControle.SetColor(0);
                }
                if (Input.GetButtonDown("Fire2"))
                {
                    tipsControle.SetColor(1);
                }
                if (Input.GetButtonDown("Fire3"))
                {
                    tipsControle.SetColor(2);
                }
                if (Input.GetButtonDown("Dash"))
                {
                    tipsControle.SetColor(7);
                }
                break;
            case lv.o:
                if (Input.GetButtonDown("Skill1"))
                {
                    tipsControle.SetColor(9);
                }
                if (Input.GetButtonDown("Skill2"))
                {
                    tipsControle.SetColor(10);
                }
                if (Input.GetButtonDown("Skill3"))
                {
                    tipsControle.SetColor(11);
                }
                if (Input.GetButtonDown("Skill4"))
                {
                    tipsControle.SetColor(12);
                }
                break;
            case lv.r:
                if (Input.GetButtonDown("Transform"))
                {
                    tipsControle.SetColor(8);
                }
                break;
        }
    }
    /// <summary>
    /// Button checks here compare a current input state rather than a press, so SetColor runs on
    /// every frame that state holds.
    /// </summary>
    private void CheckKeys_android()
    {
        switch (_lv)
        {
            case lv.jwasd:
                if (FloatingJoystick.instance.Horizontal > 0 && !vs[5])
                {
                    vs[5] = true;
                    tipsControle.SetColor(5);
                }
                if (FloatingJoystick.instance.Horizontal < 0 && !vs[6])
                {
                    vs[6] = true;
                    tipsControle.SetColor(6);
                }
                if (FloatingJoystick.instance.Vertical > 0 && !vs[3])
                {
                    vs[3] = true;
                    tipsControle.SetColor(3);
                }
                if (FloatingJoystick.instance.Vertical < 0 && !vs[4])
                {
                    vs[4] = true;
                    tipsControle.SetColor(4);
                }

                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.fire1)
                {
                    tipsControle.SetColor(0);
                }
                break;
            case lv.spaceJkl:
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.fire1)
                {
                    tipsControle.SetColor(0);
                }
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.fire2)
                {
                    tipsControle.SetColor(1);
                }
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.fir3)
                {
                    tipsControle.SetColor(2);
                }
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.dash)
                {
                    tipsControle.SetColor(7);
                }
                break;
            case lv.o:
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.card)
                {
                    tipsControle.SetColor(9);
                }
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.card2)
                {
                    tipsControle.SetColor(10);
                }
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.card3)
                {
                    tipsControle.SetColor(11);
                }
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.card4)
                {
                    tipsControle.SetColor(12);
                }
                break;
            case lv.r:
                if (CaraMove.instance._inputType_android == CaraMove.InputType_android.transform)
                {
                    tipsControle.SetColor(8);
                }
                break;
        }
    }



    public void Jwasd()
    {
        _lv = lv.jwasd;

        tipsControle.SetAllEnabl();

        tipsControle.SetVisible(0);
        tipsControle.SetVisible(3);
        tipsControle.SetVisible(4);
        tipsControle.SetVisible(5);
        tipsControle.SetVisible(6);
    }
    /// <summary>
    /// Both platforms enter this stage, but Android skips SetAllEnabl and only makes the dash tip
    /// visible.
    /// </summary>
    public void Space()
    {
        _lv = lv.spaceJkl;

        switch (CaraMove.instance.controleType)
        {
            case ControleType.PC:
                tipsControle.SetAllEnabl();

                tipsControle.SetVisible(0);
                tipsControle.SetVisible(1);
                tipsControle.SetVisible(2);
                tipsControle.SetVisible(7);
                break;
            case ControleType.Android:
                tipsControle.SetVisible(7);
                break;
        }
    }
    public void Uio()
    {
        // The 9999 card gauge is granted on every platform; only PC then switches to the skill
        // stage, so on Android _lv keeps its previous value.
        CardsCharge.instance.GotGauges_new(9999);

        switch (CaraMove.instance.controleType)
        {
            case ControleType.PC:
                _lv = lv.o;

                tipsControle.SetAllEnabl();

                tipsControle.SetVisible(9);
                tipsControle.SetVisible(10);
                tipsControle.SetVisible(11);
                tipsControle.SetVisible(12);
                break;
            case ControleType.Android:

                break;
        }
    }
    public void R()
    {
        // The 999 transform gauge is granted on every platform; only the PC branch switches to the
        // transform stage and shows tip 8.
        CardsCharge.instance.GotTransGauges(999);

        switch (CaraMove.instance.controleType)
        {
            case ControleType.PC:
                _lv = lv.r;

                tipsControle.SetAllEnabl();

                tipsControle.SetVisible(8);
                break;
            case ControleType.Android:

                break;
        }
    }
}
