using UnityEngine;
using Pixelplacement;
using DG.Tweening;

/// <summary>
/// 游戏中的菜单控制
/// 使用状态机
/// </summary>
public class MenuControleInBattle : MonoBehaviour
{
    public enum Page
    {
        main,
        library,
        option,
        states
    }

    private StateMachine stateMachine;
    public GameObject[] firstButton;

    private void Awake()
    {
        stateMachine = GetComponent<StateMachine>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// page is used directly as the StateMachine state index and is not range-checked here.
    /// </summary>
    public void Change(int page)
    {
        stateMachine.ChangeState(page);
    }
}
