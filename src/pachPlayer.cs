/*
 * On its first Update it applies a buff through CaraMove, zeroes combo states 6 to 13 and disables
 * itself. It then passes -20 to damageing.Start on healing, so all of this runs once.
 */
using UnityEngine;

public class pachPlayer : MonoBehaviour
{
    public GameObject healing;
    void Update()
    {
        SetStates();
    }
    //操控牌卡狀態
    void SetStates()
    {
        //0 →增益牌 （1.8倍緯度X3秒 參數 [ 3 , 0 , 180 , 5]）
        //6~13 →關閉 0 (關閉流程介紹)
        GetComponent<CaraMove>().BuffStart(3, 0, 180,5);
        for (int i = 6; i < 14; i++)
        {
            GetComponent<CaraMove>().comboStates[i] = 0;
        }
        GetComponent<pachPlayer>().enabled = false;
        healing.GetComponent<damageing>().Start(-20);
    }
}
