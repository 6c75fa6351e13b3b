/*
 * A joystick whose background appears where the pointer presses and hides on release, and is
 * dragged along behind the handle once the input goes past MoveThreshold.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicJoystick : Joystick {
    /// <summary>
    /// 最低動作閾値，搖桿超過此值後背景才會「跟隨」移動。
    /// </summary>
    public float MoveThreshold { get { return moveThreshold; } set { moveThreshold = Mathf.Abs(value); } }

    /// <summary>
    /// 最低動作閾値，搖桿超過此值後背景才會「跟隨」移動。
    /// </summary>
    [SerializeField] private float moveThreshold = 1;

    protected override void Start() {
        // Assigning through the property turns a negative serialized value into its absolute
        // value.
        MoveThreshold = moveThreshold;
        base.Start();
        background.gameObject.SetActive(false);
    }

    public override void OnPointerDown(PointerEventData eventData) {
        background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
        background.gameObject.SetActive(true);
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData) {
        background.gameObject.SetActive(false);
        base.OnPointerUp(eventData);
    }

    protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam) {
        if (magnitude > moveThreshold) {
            // With magnitude 1.3 and threshold 1, the background moves by 0.3 × radius along the
            // input direction, so it follows only by the overshoot.
            Vector2 difference = normalised * (magnitude - moveThreshold) * radius;
            background.anchoredPosition += difference;
        }
        base.HandleInput(magnitude, normalised, radius, cam);
    }
}
