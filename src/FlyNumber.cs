using UnityEngine;

public static class FlyNumber
{
    /// <summary>
    /// 飘出伤害数字
    /// </summary>
    /// <param name="gameObject"></param>
    /// <param name="damage"></param>
    /// <param name="delayTime"></param>
    public static void FlyDamageNumber(GameObject gameObject,int damage,float delayTime)
    {
        
    }
}
