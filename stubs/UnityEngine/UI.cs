// Stand-in of the Unity engine (not Unity itself): the UI components and event triggers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic { public string text = ""; }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// fillAmount is a plain field here, so values outside 0 to 1 stay as set; Unity's Image
        /// clamps them to that range.
        /// </summary>
        public float fillAmount = 1;
    }

    public class RawImage : Graphic { public Texture texture; }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        /// <summary>The selected UI element, as the event system holds it.</summary>
        public static Selectable selected;
        public void Select() { selected = this; }
        public virtual void OnSelect(BaseEventData eventData) { selected = this; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool on;
        ToggleGroup groupField;

        public ToggleGroup group
        {
            get { return groupField; }
            set
            {
                if (groupField != null) groupField.toggles.Remove(this);
                groupField = value;
                if (value != null) value.toggles.Add(this);
            }
        }

        /// <summary>Turning one on turns the others of its group off first, then fires its own event; events fire only on a change.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (value && groupField != null)
                    foreach (Toggle other in groupField.toggles.ToArray())
                        if (other != this) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }

        /// <summary>A player's click: a group that may not be left empty keeps its toggle on.</summary>
        internal void Click()
        {
            if (on && groupField != null && !groupField.allowSwitchOff) return;
            isOn = !on;
        }
    }

    public class ToggleGroup : Behaviour
    {
        public bool allowSwitchOff;
        internal readonly List<Toggle> toggles = new List<Toggle>();
        public IEnumerable<Toggle> ActiveToggles() { return toggles.Where(t => t.isOn); }
    }

    public class Slider : Selectable
    {
        public float minValue = 0, maxValue = 1;
        float current;
        /// <summary>
        /// The clamp matches Unity's Slider, but no event fires here, while Unity's Slider invokes
        /// onValueChanged when the value changes.
        /// </summary>
        public float value { get { return current; } set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; } }
        public float normalizedValue { get { return Mathf.InverseLerp(minValue, maxValue, current); } set { this.value = Mathf.Lerp(minValue, maxValue, value); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        internal void Send(EventTriggerType type)
        {
            foreach (Entry e in triggers.ToArray())
                if (e.eventID == type) e.callback.Invoke(new BaseEventData());
        }
    }
}
