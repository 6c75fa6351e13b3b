using UnityEngine;
using Pixelplacement;

public class RandState : MonoBehaviour
{
    StateMachine stateMachine;
    void Awake()
    {
        stateMachine = GetComponent<StateMachine>();
    }
    // Start is called before the first frame update
    void Start()
    {
        // The starting state is drawn once. The StateMachine needs a state for every value Next(8)
        // can return.
        stateMachine.ChangeState(CaraMove.rand.Next(8));
    }
}
