// Stand-in for UnityEngine.UI (Graphic, Image, Text, Button, Slider, ScrollRect): they hold what
// the game sets and reads; nothing is drawn. Not Unity's code.
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public Material material { get; set; }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
    }
    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
        public bool preserveAspect { get; set; }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>
        /// Any click invokes onClick here; Unity's Button reacts only to a left-button click.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled && interactable) onClick.Invoke();
        }
    }

    /// <summary>A left-to-right slider: a press or a drag sets the value from where the pointer is along its rect.</summary>
    public class Slider : Selectable, IPointerDownHandler, IDragHandler
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float current;
        /// <summary>
        /// Changing minValue or maxValue does not re-clamp the current value here, unlike Unity's
        /// Slider, whose limit setters clamp and re-send the value.
        /// </summary>
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
        public void OnPointerDown(PointerEventData eventData) => UpdateDrag(eventData);
        public void OnDrag(PointerEventData eventData) => UpdateDrag(eventData);
        void UpdateDrag(PointerEventData eventData)
        {
            var rt = transform as RectTransform;
            if (!isActiveAndEnabled || !interactable || rt == null || rt.rect.width <= 0) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, eventData.position, null, out Vector2 local);
            value = Mathf.Lerp(minValue, maxValue, (local.x - rt.rect.x) / rt.rect.width);
        }
    }

    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content { get; set; }
        Vector2 pointerStart, contentStart;
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            pointerStart = eventData.position;
            contentStart = content != null ? content.anchoredPosition : Vector2.zero;
        }
        /// <summary>
        /// Content follows the pointer freely; Unity's ScrollRect also applies movement type,
        /// elasticity, inertia and the horizontal and vertical flags.
        /// </summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (content != null) SetContentAnchoredPosition(contentStart + eventData.position - pointerStart);
        }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        protected virtual void SetContentAnchoredPosition(Vector2 position)
        {
            if (content != null) content.anchoredPosition = position;
        }
    }
}
