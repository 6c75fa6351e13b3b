/*
 * A press calls In on every entry in mouseOvers, and the next release calls Out on each of them.
 * The calls are paired through showInfo.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class KeepDown : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    private float time_pressed = 0.05f;
    public MouseOver[] mouseOvers;
    /// <summary>
    /// While able_counta is set, counts counta down by the frame time and prints it, clearing the
    /// flag once it reaches zero or below.
    /// </summary>
    void Loop() {
        if (able_counta) {
            if (counta <= 0) {
                print("yes");
                able_counta = false;
            } else {
                counta -= Time.deltaTime;
            }
            print(counta);
        }
    }
    float counta = 0f;
    bool able_counta = false;
    bool showInfo;
    public void OnPointerDown(PointerEventData eventData) {
        foreach (var item in mouseOvers) {
            item.In();
        }
        showInfo = true;
    }

    public void OnPointerUp(PointerEventData eventData) {
        // showInfo makes a release without an earlier press do nothing.
        if (showInfo) {
            showInfo = false;
            foreach (var item in mouseOvers) {
                item.Out();
            }
        }
    }

}
