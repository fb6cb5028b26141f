// Stand-in for the Unity engine (UnityEngine.UI namespace): plain working code written from what the game calls; not Unity.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// Stored as given here; Unity's fillAmount setter clamps the value to 0..1.
        /// </summary>
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public static Selectable currentSelection { get; private set; }

        public bool interactable = true;
        public Graphic targetGraphic;

        // As the editor does when the component is added: the target defaults to the object's own graphic.
        public Image image
        {
            get => (targetGraphic ??= GetComponent<Graphic>()) as Image;
            set => targetGraphic = value;
        }

        /// <summary>
        /// This only records the object here; Unity's Select hands the selection to the current
        /// EventSystem.
        /// </summary>
        public void Select() => currentSelection = this;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();

        float min, max = 1f, current;

        public float minValue { get => min; set { min = value; Set(current, true); } }
        public float maxValue { get => max; set { max = value; Set(current, true); } }
        public float value { get => current; set => Set(value, true); }

        void Set(float input, bool notify)
        {
            float v = Mathf.Clamp(input, min, max);
            if (v == current) return;
            current = v;
            if (notify) onValueChanged.Invoke(v);
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();

        bool on;

        public bool isOn
        {
            get => on;
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }

        public void SetIsOnWithoutNotify(bool value) => on = value;
    }
}
