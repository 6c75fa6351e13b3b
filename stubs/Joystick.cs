// Stands in for the Joystick Pack's Joystick base class, with the project's own angle and Ondrag_back.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float Horizontal { get { return input.x; } }
    public float Vertical { get { return input.y; } }
    public Vector2 Direction { get { return new Vector2(Horizontal, Vertical); } }
    public float angle;

    [SerializeField] protected float handleRange = 1f;
    [SerializeField] protected float deadZone = 0f;
    [SerializeField] protected RectTransform background = null;
    [SerializeField] protected RectTransform handle = null;

    Vector2 input = Vector2.zero;
    Vector2 origin;

    protected virtual void Start()
    {
        if (handle != null) handle.anchoredPosition = Vector2.zero;
    }

    // Remembers the drag origin (the background's centre in screen coordinates).
    public void Ondrag_back(Vector3 center) { origin = center; }

    public virtual void OnPointerDown(PointerEventData eventData)
    {
        if (background != null) Ondrag_back(background.position);
        OnDrag(eventData);
    }

    /// <summary>
    /// Unlike the Joystick Pack, which divides the offset by the radius times the canvas scale
    /// factor and has axis limits and snapping, this divides by half the background size alone.
    /// </summary>
    public virtual void OnDrag(PointerEventData eventData)
    {
        Vector2 radius = background != null ? background.sizeDelta / 2f : Vector2.zero;
        if (radius.x <= 0f) radius.x = 1f;
        if (radius.y <= 0f) radius.y = 1f;
        Vector2 d = eventData.position - origin;
        input = new Vector2(d.x / radius.x, d.y / radius.y);
        HandleInput(input.magnitude, input.normalized, radius, null);
        angle = input == Vector2.zero ? 0f : Vector3.Angle(Vector3.up, input);
        if (handle != null) handle.anchoredPosition = input * radius * handleRange;
    }

    protected virtual void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude <= deadZone) input = Vector2.zero;
        else if (magnitude > 1f) input = normalised;
    }

    public virtual void OnPointerUp(PointerEventData eventData)
    {
        input = Vector2.zero;
        angle = 0f;
        if (handle != null) handle.anchoredPosition = Vector2.zero;
    }

    // Screen point to the background's anchored position (screen and world coincide in the stand-in).
    protected Vector2 ScreenPointToAnchoredPosition(Vector2 screenPosition)
    {
        Transform p = background != null ? background.parent : null;
        return p == null ? screenPosition : screenPosition - (Vector2)p.position;
    }
}
