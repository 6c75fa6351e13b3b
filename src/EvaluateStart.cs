/*
 * At Start, reads OptionControle's save points at the challenge type's index plus 16. When that
 * value is zero, it hides the second rating object.
 */
using UnityEngine;
/// <summary>
/// 输入挑战类型，查询存储点数据，决定是否激活评级Image
/// </summary>
public class EvaluateStart : MonoBehaviour
{
    public ChallengeControle.Type type = ChallengeControle.Type.damu_2;
    public GameObject[] sprites;
    private void Start()
    {
        Test();
    }
    private void Test()
    {
        if (OptionControle.instance._savePoints[(int)type + 16]==0)
        {
            sprites[1].SetActive(false);
        }
    }

}
