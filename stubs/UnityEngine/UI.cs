// Stand-in for UnityEngine.UI (uGUI): Graphic, MaskableGraphic, Image, RawImage, Text, Mask, Selectable
// (interactable, with parent CanvasGroups), Button (a pointer click invokes onClick), Toggle (a click flips isOn),
// Slider, Dropdown (options, value, caption), InputField, CanvasScaler, GraphicRaycaster. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return (RectTransform)this.transform; } }
        public Canvas canvas { get { return this.GetComponentInParent<Canvas>(); } }
        public virtual void SetAllDirty() { }
        public virtual void SetVerticesDirty() { }
        public virtual void SetNativeSize() { }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = this.color; c.a = alpha; this.color = c; }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { this.color = targetColor; }
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

        float fill = 1f;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get { return this.sprite; } set { this.sprite = value; } }
        public Type type { get; set; }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public int fillOrigin { get; set; }
        public bool fillClockwise { get; set; } = true;
        public float fillAmount { get { return this.fill; } set { this.fill = Mathf.Clamp01(value); } }
        public bool preserveAspect { get; set; }
        /// <summary>Size of the rect set to the sprite's pixel size.</summary>
        public override void SetNativeSize()
        {
            if (this.sprite != null) this.rectTransform.sizeDelta = new Vector2(this.sprite.rect.width, this.sprite.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public override void SetNativeSize()
        {
            if (this.texture != null) this.rectTransform.sizeDelta = new Vector2(this.texture.width * this.uvRect.width, this.texture.height * this.uvRect.height);
        }
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";
        public virtual string text { get { return this.m_Text; } set { this.m_Text = value ?? ""; } }
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        /// <summary>Width of the text at one em per character (no font metrics here).</summary>
        public float preferredWidth { get { return this.m_Text.Length * this.fontSize; } }
        public float preferredHeight { get { return (this.m_Text.Split('\n').Length) * this.fontSize * this.lineSpacing; } }
    }

    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; } = true;
    }

    public class Selectable : UIBehaviour
    {
        bool m_Interactable = true;
        public bool interactable { get { return this.m_Interactable; } set { this.m_Interactable = value; } }
        public Graphic targetGraphic { get; set; }
        public Image image { get { return this.targetGraphic as Image; } set { this.targetGraphic = value; } }

        /// <summary>Interactable, and no CanvasGroup above forbids it (as Unity's Selectable checks).</summary>
        public virtual bool IsInteractable()
        {
            if (!this.m_Interactable) return false;
            for (Transform t = this.transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }
        public virtual void Select() { EventSystem.current?.SetSelectedGameObject(this.gameObject); }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return this.m_OnClick; } set { this.m_OnClick = value; } }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!this.IsActive() || !this.IsInteractable()) return;
            this.m_OnClick.Invoke();
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        internal void Register(Toggle t) { if (!this.toggles.Contains(t)) this.toggles.Add(t); }
        internal void Unregister(Toggle t) { this.toggles.Remove(t); }
        internal void NotifyToggleOn(Toggle on) { foreach (Toggle t in this.toggles.ToArray()) if (t != on && t.isOn) t.isOn = false; }
        internal bool AnyOtherOn(Toggle self) { return this.toggles.Exists(t => t != self && t.isOn); }
        public void SetAllTogglesOff() { foreach (Toggle t in this.toggles.ToArray()) t.isOn = false; }
        public bool AnyTogglesOn() { return this.toggles.Exists(t => t.isOn); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        bool m_IsOn;
        ToggleGroup m_Group;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public Graphic graphic { get; set; }
        public ToggleGroup group
        {
            get { return this.m_Group; }
            set { this.m_Group?.Unregister(this); this.m_Group = value; value?.Register(this); if (value != null && this.m_IsOn) value.NotifyToggleOn(this); }
        }
        public bool isOn { get { return this.m_IsOn; } set { this.Set(value, true); } }
        public void SetIsOnWithoutNotify(bool value) { this.Set(value, false); }
        void Set(bool value, bool notify)
        {
            if (this.m_IsOn == value) return;
            if (!value && this.m_Group != null && !this.m_Group.allowSwitchOff && !this.m_Group.AnyOtherOn(this)) return;
            this.m_IsOn = value;
            if (value && this.m_Group != null) this.m_Group.NotifyToggleOn(this);
            if (this.graphic != null) this.graphic.enabled = value;
            if (notify) this.onValueChanged.Invoke(value);
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!this.IsActive() || !this.IsInteractable()) return;
            this.isOn = !this.isOn;
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }

        float m_Value;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public float value { get { return this.m_Value; } set { this.Set(value, true); } }
        public float normalizedValue
        {
            get { return Mathf.Approximately(this.minValue, this.maxValue) ? 0f : Mathf.InverseLerp(this.minValue, this.maxValue, this.m_Value); }
            set { this.value = Mathf.Lerp(this.minValue, this.maxValue, value); }
        }
        public void SetValueWithoutNotify(float input) { this.Set(input, false); }
        void Set(float input, bool notify)
        {
            float v = Mathf.Clamp(input, this.minValue, this.maxValue);
            if (this.wholeNumbers) v = Mathf.Round(v);
            if (this.m_Value == v) return;
            this.m_Value = v;
            if (notify) this.onValueChanged.Invoke(v);
        }
    }

    public class Dropdown : Selectable, IPointerClickHandler
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [Serializable]
        public class OptionData
        {
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
            public OptionData(Sprite image) { this.image = image; }
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }

        int m_Value;
        List<OptionData> m_Options = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public Text captionText { get; set; }
        public Image captionImage { get; set; }
        public List<OptionData> options { get { return this.m_Options; } set { this.m_Options = value; this.RefreshShownValue(); } }
        public int value { get { return this.m_Value; } set { this.Set(value, true); } }
        public void SetValueWithoutNotify(int input) { this.Set(input, false); }
        void Set(int input, bool notify)
        {
            if (this.m_Options.Count == 0) return;
            int v = Mathf.Clamp(input, 0, this.m_Options.Count - 1);
            if (this.m_Value == v) return;
            this.m_Value = v;
            this.RefreshShownValue();
            if (notify) this.onValueChanged.Invoke(v);
        }
        /// <summary>Shows the chosen option's text and image in the caption.</summary>
        public void RefreshShownValue()
        {
            OptionData d = this.m_Options.Count > 0 ? this.m_Options[Mathf.Clamp(this.m_Value, 0, this.m_Options.Count - 1)] : null;
            if (this.captionText != null) this.captionText.text = d != null ? d.text ?? "" : "";
            if (this.captionImage != null) { this.captionImage.sprite = d?.image; this.captionImage.enabled = this.captionImage.sprite != null; }
        }
        public void AddOptions(List<OptionData> options) { this.m_Options.AddRange(options); this.RefreshShownValue(); }
        public void AddOptions(List<string> options) { foreach (string s in options) this.m_Options.Add(new OptionData(s)); this.RefreshShownValue(); }
        public void AddOptions(List<Sprite> options) { foreach (Sprite s in options) this.m_Options.Add(new OptionData(s)); this.RefreshShownValue(); }
        public void ClearOptions() { this.m_Options.Clear(); this.m_Value = 0; this.RefreshShownValue(); }
        public void Show() { }
        public void Hide() { }
        public virtual void OnPointerClick(PointerEventData eventData) { if (this.IsActive() && this.IsInteractable()) this.Show(); }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        public enum ContentType { Standard = 0, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }

        string m_Text = "";
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public Text textComponent { get; set; }
        public Graphic placeholder { get; set; }
        public Color caretColor { get; set; } = new Color(0.196f, 0.196f, 0.196f, 1f);
        public int characterLimit { get; set; }
        public ContentType contentType { get; set; }
        public bool readOnly { get; set; }
        public bool isFocused { get { return false; } }
        public string text
        {
            get { return this.m_Text; }
            set { this.Set(value, true); }
        }
        public void SetTextWithoutNotify(string input) { this.Set(input, false); }
        void Set(string value, bool notify)
        {
            value = value ?? "";
            if (this.characterLimit > 0 && value.Length > this.characterLimit) value = value.Substring(0, this.characterLimit);
            if (this.m_Text == value) return;
            this.m_Text = value;
            if (this.textComponent != null) this.textComponent.text = value;
            if (notify) this.onValueChanged.Invoke(value);
        }
        public void ActivateInputField() { }
        public void DeactivateInputField() { }
    }

    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize = 0, ScaleWithScreenSize = 1, ConstantPhysicalSize = 2 }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
        public float scaleFactor { get; set; } = 1f;
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        public bool ignoreReversedGraphics { get; set; } = true;
    }
}

namespace UnityEngine
{
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
}
