/*
 * Has one public method that destroys the GameObject this component sits on whenever it is called.
 */
using UnityEngine;
/// <summary>
/// 销毁对象事件，到时消除
/// </summary>
public class DestroyEvent_HeroKnight : MonoBehaviour
{
    public void destroyEvent()
    {
        Destroy(gameObject);
    }
}
