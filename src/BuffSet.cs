/*
 * Applies one configured effect, chosen by buffType, to a target: knockbacks, a damage-over-time
 * child object, a trap build, an instant kill, or a slow. Several cases try a CaraMove call first
 * and fall back to the target's mouth component when that call throws. Cases with an empty body
 * leave the target untouched.
 */
using UnityEngine;

public class BuffSet : MonoBehaviour
{
    public enum Type{
        damagePlus,
        beatbackRight,
        beatbackLeft,
        beatbackMid,
        potison,
        stopFoot,
        destroyExploder,
        puddles,
        beatbackLeft_long,
        beatbackRight_long,
        beatbackFly,
        beatbackUp_long,
        beatbackDown_long,
        slowCrews,
        beatbackDown_long_long

    }
    /// <summary>
    /// Selects the branch SetBuff runs; damagePlus, beatbackMid and puddles do nothing there.
    /// </summary>
    public Type buffType;
    public GameObject Dot;
    public int _dotDamage =7;
    public void SetBuff(GameObject target)
    {
        switch (buffType)
        {
            case Type.damagePlus:
                break;
            case Type.beatbackRight:
                // Uses the CaraMove singleton, not the target, so these two cases knock the player
                // back whatever target is passed.
                CaraMove.instance.BeatBack(Vector3.right);
                break;
            case Type.beatbackLeft:
                CaraMove.instance.BeatBack(Vector3.left);
                break;
            case Type.beatbackMid:
                break;
            case Type.potison:
                // The Dot is parented to the target so it moves with it, and its damageing
                // component starts with _dotDamage.
                Instantiate(Dot, target.transform).GetComponent<damageing>().Start(_dotDamage);
                CaraMove.instance.DebuffsStart(10,0,30,10);
                break;
            case Type.stopFoot:
                target.GetComponent<attackEffect_Potion>().CreatBorns();
                break;
            case Type.destroyExploder:
                target.GetComponent<enemy>().BeHurt(99999,false,true);
                break;
            case Type.puddles:
                break;
            case Type.beatbackLeft_long:
                // A target without CaraMove makes GetComponent return null and the call throw,
                // which routes control to mouth.BeatFly with the fixed arguments 16, 1, 3.
                try
                {
                    target.GetComponent<CaraMove>().BeatLongBack(Vector3.right);
                }catch
                {
                    target.GetComponent<mouth>().BeatFly(Vector3.left, 16, 1, 3);
                }
                break;
            case Type.beatbackRight_long:
                try
                {
                    target.GetComponent<CaraMove>().BeatLongBack(Vector3.left);
                }
                catch
                {
                    target.GetComponent<mouth>().BeatFly(Vector3.right, 16, 1, 3);
                }
                break;
            case Type.beatbackFly:
                try
                {
                    // The direction runs from this object to the target and is passed
                    // unnormalized, so its length equals their distance; any exception, such as a
                    // missing mouth, is ignored.
                    target.GetComponent<mouth>().BeatFly((target.transform.position- transform.position), 16, 0.5f, 10); ;
                }
                catch{

                }
                break;
            case Type.beatbackUp_long:
                try
                {
                    // These two branches call the CaraMove singleton; only when that throws, for
                    // example with no instance, is the target's mouth knocked instead.
                    CaraMove.instance.BeatLongBack(Vector3.down);
                }
                catch
                {
                    target.GetComponent<mouth>().BeatFly(Vector3.down, 16, 1, 3);
                }
                break;
            case Type.beatbackDown_long:
                try
                {
                    CaraMove.instance.BeatLongBack(Vector3.up);
                }
                catch
                {
                    target.GetComponent<mouth>().BeatFly(Vector3.up, 16, 1, 3);
                }
                break;
            case Type.slowCrews:
                try
                {
                    // Targets without a Crew component are skipped silently.
                    target.GetComponent<Crew>().SlowDown();
                }
                catch{

                }
                break;
            case Type.beatbackDown_long_long:
                try
                {
                    CaraMove.instance.BeatLongLongBack(Vector3.up);
                }
                catch
                {
                }
                break;
            default:
                break;

        }
    }
}
