// Plain stand-in for the Unity engine's UI (UnityEngine.UI): graphics, controls and layout components, no rendering.
// Press() on Button/Toggle is the stand-in's tap: it acts only when the control is active and interactable.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : MaskableGraphic
    {
        float m_Fill = 1;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return m_Fill; } set { m_Fill = Mathf.Clamp01(value); } }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>
        /// Unlike Unity, whose IsInteractable reads only interactable and any CanvasGroup above,
        /// this stub also requires isActiveAndEnabled and knows no CanvasGroup.
        /// </summary>
        public bool IsInteractable() { return interactable && isActiveAndEnabled; }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public void Press() { if (IsInteractable()) onClick.Invoke(); }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
        bool m_IsOn;
        ToggleGroup m_Group;
        public ToggleGroup group { get { return m_Group; } set { SetGroup(value, true); } }
        // Registered with its group while active, as Unity does.
        void SetGroup(ToggleGroup g, bool keep)
        {
            if (m_Group != null) m_Group.Toggles.Remove(this);
            if (keep) m_Group = g;
            if (g == null || !isActiveAndEnabled) return;
            if (!g.Toggles.Contains(this)) g.Toggles.Add(this);
            if (m_IsOn) g.NotifyToggleOn(this);
        }
        void OnEnable() { SetGroup(m_Group, false); }
        void OnDisable() { SetGroup(null, false); }
        // As in Unity: in a group that may not be all off, the last toggle that is on stays on.
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (m_Group != null && m_Group.isActiveAndEnabled && isActiveAndEnabled
                    && (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff)))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }
        public void Press() { if (IsInteractable()) isOn = !isOn; }
    }

    public class ToggleGroup : MonoBehaviour
    {
        public bool allowSwitchOff;
        [NonSerialized] List<Toggle> toggles;
        internal List<Toggle> Toggles { get { return toggles ?? (toggles = new List<Toggle>()); } }
        /// <summary>
        /// Unity throws an ArgumentException when the toggle passed in is not in this group; this
        /// stub skips that check and turns the others off anyway.
        /// </summary>
        internal void NotifyToggleOn(Toggle on) { foreach (var t in Toggles.ToArray()) if (t != on) t.isOn = false; }
        public bool AnyTogglesOn() { return Toggles.Any(t => t.isOn); }
        public IEnumerable<Toggle> ActiveToggles() { return Toggles.Where(t => t.isOn); }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0, maxValue = 1;
        float m_Value;
        public float value
        {
            get { return m_Value; }
            set { float v = Mathf.Clamp(value, minValue, maxValue); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        float m_Value;
        public float value
        {
            get { return m_Value; }
            set { float v = Mathf.Clamp01(value); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public Scrollbar verticalScrollbar;
        float m_Vertical;
        public float verticalNormalizedPosition
        {
            get { return m_Vertical; }
            set { m_Vertical = Mathf.Clamp01(value); if (verticalScrollbar != null) verticalScrollbar.value = m_Vertical; }
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class OptionData
        {
            public string text;
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options { get; set; } = new List<OptionData>();
        int m_Value;
        public int value
        {
            get { return m_Value; }
            set { int v = Mathf.Clamp(value, 0, Math.Max(0, options.Count - 1)); if (v == m_Value) return; m_Value = v; onValueChanged.Invoke(v); }
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        string m_Text = "";
        public string text
        {
            get { return m_Text; }
            set { value = value ?? ""; if (value == m_Text) return; m_Text = value; onValueChanged.Invoke(value); }
        }
    }

    /// <summary>
    /// These layout classes are empty here, so they place and size nothing, while Unity's layout
    /// components arrange and resize child RectTransforms.
    /// </summary>
    public abstract class LayoutGroup : MonoBehaviour { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class ContentSizeFitter : MonoBehaviour { }
}
