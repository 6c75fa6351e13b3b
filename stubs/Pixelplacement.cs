// Stands in for Pixelplacement's StateMachine: each child is a state, ChangeState(i) shows child i only.
using UnityEngine;

namespace Pixelplacement
{
    public class StateMachine : MonoBehaviour
    {
        public GameObject currentState;

        public GameObject ChangeState(int childIndex)
        {
            Transform t = transform;
            if (childIndex < 0 || childIndex >= t.childCount) return null;
            for (int i = 0; i < t.childCount; i++)
                if (i != childIndex) t.GetChild(i).gameObject.SetActive(false);
            currentState = t.GetChild(childIndex).gameObject;
            currentState.SetActive(true);
            return currentState;
        }
    }
}
