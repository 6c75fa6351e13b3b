// Stands in for Unity's uGUI (UnityEngine.UI widgets, UnityEngine.EventSystems pointer data, UnityEngine.Events) and RectTransformUtility.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void RemoveListener(UnityAction call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { listeners.Remove(call); }
        public void RemoveAllListeners() { listeners.Clear(); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour { }

    public class EventSystem : UIBehaviour { }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public abstract class AbstractEventData { }

    public class BaseEventData : AbstractEventData
    {
        /// <summary>
        /// The event system argument is dropped here; Unity's BaseEventData keeps it for its
        /// event-system properties.
        /// </summary>
        public BaseEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem = null) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public RaycastResult pointerCurrentRaycast { get; set; }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public abstract class Graphic : UIBehaviour
    {
        Color _color = Color.white;
        public virtual Color color { get { return _color; } set { _color = value; } }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        Sprite _sprite;
        float _fillAmount = 1f;
        Material _material;
        public Sprite sprite { get { return _sprite; } set { _sprite = value; } }
        public float fillAmount { get { return _fillAmount; } set { _fillAmount = Mathf.Clamp(value, 0f, 1f); } }
        public Material material { get { return _material; } set { _material = value; } }
    }

    public class RawImage : MaskableGraphic { }

    public class Text : MaskableGraphic
    {
        string _text = "";
        public virtual string text { get { return _text; } set { _text = value; } }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        bool _interactable = true;
        ColorBlock _colors = new ColorBlock { normalColor = Color.white };
        Image _image;
        public bool interactable { get { return _interactable; } set { _interactable = value; } }
        public ColorBlock colors { get { return _colors; } set { _colors = value; } }
        /// <summary>
        /// With no image assigned, this stub falls back to GetComponent&lt;Image&gt;(). Unity's
        /// image is only the target graphic cast to Image, and it gives null when none is set.
        /// </summary>
        public Image image { get { return _image != null ? _image : GetComponent<Image>(); } set { _image = value; } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        ButtonClickedEvent _onClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return _onClick; } set { _onClick = value; } }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float _minValue = 0f, _maxValue = 1f, _value = 0f;
        SliderEvent _onValueChanged = new SliderEvent();
        public SliderEvent onValueChanged { get { return _onValueChanged; } set { _onValueChanged = value; } }
        public float minValue { get { return _minValue; } set { if (_minValue == value) return; _minValue = value; Set(_value); } }
        public float maxValue { get { return _maxValue; } set { if (_maxValue == value) return; _maxValue = value; Set(_value); } }
        public virtual float value { get { return _value; } set { Set(value); } }

        void Set(float input)
        {
            float v = Mathf.Clamp(input, _minValue, _maxValue);
            if (_value == v) return;
            _value = v;
            _onValueChanged.Invoke(v);
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool _isOn;
        ToggleEvent _onValueChanged = new ToggleEvent();
        public ToggleEvent onValueChanged { get { return _onValueChanged; } set { _onValueChanged = value; } }
        public bool isOn
        {
            get { return _isOn; }
            set { if (_isOn == value) return; _isOn = value; _onValueChanged.Invoke(value); }
        }
    }
}

namespace UnityEngine
{
    public sealed class RectTransformUtility
    {
        RectTransformUtility() { }

        /// <summary>
        /// Unity casts a ray from the camera onto the rectangle's plane and returns false when the
        /// ray misses. This stub ignores the camera and the rectangle's orientation, copies the
        /// screen x and y, and always returns true.
        /// </summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }
}
