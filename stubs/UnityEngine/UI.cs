// Stand-in for UnityEngine.UI (uGUI): Graphic, MaskableGraphic, Image, RawImage, Text, Selectable
// (interactable, with parent CanvasGroups), Button (a pointer click invokes onClick), Toggle (a click flips isOn),
// Slider, Dropdown (options, value, caption text; a click opens the option list, a click on an item chooses it),
// InputField, CanvasScaler, GraphicRaycaster. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        Material assigned;
        static Material defaultMaterial;
        /// <summary>The assigned material, else the UI default one (shared), as in Unity.</summary>
        public virtual Material material { get { return this.assigned ?? (defaultMaterial ??= new Material((Shader)null) { name = "Default UI Material" }); } set { this.assigned = value; } }
        public RectTransform rectTransform { get { return (RectTransform)this.transform; } }
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get { return this.fill; } set { this.fill = Mathf.Clamp01(value); } }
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
        public TextAnchor alignment { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        bool m_Interactable = true;
        public bool interactable { get { return this.m_Interactable; } set { this.m_Interactable = value; } }
        public Graphic targetGraphic { get; set; }

        /// <summary>Interactable, and no CanvasGroup above forbids it (as Unity's Selectable checks).</summary>
        public virtual bool IsInteractable()
        {
            if (!this.m_Interactable) return false;
            // The walk never stops at a CanvasGroup with ignoreParentGroups set, unlike Unity,
            // where such a group ends the search and groups above it are not consulted.
            for (Transform t = this.transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) return false;
                }
            }
            return true;
        }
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

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }

        bool m_IsOn;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get { return this.m_IsOn; }
            set
            {
                if (this.m_IsOn == value) return;
                this.m_IsOn = value;
                this.onValueChanged.Invoke(value);
            }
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
        public float maxValue { get; set; } = 1f;
        public float value
        {
            get { return this.m_Value; }
            set
            {
                // The lower bound is always 0 because this stub has no minValue, unlike Unity,
                // which clamps between minValue and maxValue (and rounds when wholeNumbers is
                // set).
                float v = Mathf.Clamp(value, 0f, this.maxValue);
                if (this.m_Value == v) return;
                this.m_Value = v;
                this.onValueChanged.Invoke(v);
            }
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
            public OptionData(string text, Sprite image) { this.text = text; this.image = image; }
            public string text { get; set; }
            public Sprite image { get; set; }
        }

        int m_Value;
        List<OptionData> m_Options = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public Text captionText { get; set; }
        public List<OptionData> options { get { return this.m_Options; } set { this.m_Options = value; this.RefreshShownValue(); } }
        public int value
        {
            get { return this.m_Value; }
            set
            {
                if (this.m_Options.Count == 0) return;
                int v = Mathf.Clamp(value, 0, this.m_Options.Count - 1);
                if (this.m_Value == v) return;
                this.m_Value = v;
                this.RefreshShownValue();
                this.onValueChanged.Invoke(v);
            }
        }
        /// <summary>Shows the chosen option's text in the caption.</summary>
        public void RefreshShownValue()
        {
            OptionData d = this.m_Options.Count > 0 ? this.m_Options[Mathf.Clamp(this.m_Value, 0, this.m_Options.Count - 1)] : null;
            if (this.captionText != null) this.captionText.text = d != null ? d.text ?? "" : "";
        }

        GameObject m_List;
        /// <summary>A click opens the option list, as Unity's template builds it: "Dropdown List/Viewport/Content/Item i: text",
        /// each item a toggle (on for the chosen option); a click on an item chooses it and closes the list.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (!this.IsActive() || !this.IsInteractable()) return;
            this.Show();
        }
        public void Show()
        {
            if (this.m_List != null) return;
            this.m_List = new GameObject("Dropdown List");
            this.m_List.transform.SetParent(this.transform, false);
            var viewport = new GameObject("Viewport");
            viewport.transform.SetParent(this.m_List.transform, false);
            var content = new GameObject("Content");
            content.transform.SetParent(viewport.transform, false);
            for (int i = 0; i < this.m_Options.Count; i++)
            {
                var item = new GameObject("Item " + i + ": " + this.m_Options[i].text);
                item.transform.SetParent(content.transform, false);
                item.AddComponent<Text>().text = this.m_Options[i].text;
                Toggle toggle = item.AddComponent<Toggle>();
                toggle.isOn = i == this.m_Value;
                int index = i;
                toggle.onValueChanged.AddListener(on => { this.value = index; this.Hide(); });
            }
        }
        public void Hide()
        {
            if (this.m_List != null) Object.Destroy(this.m_List);
            this.m_List = null;
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }

        string m_Text = "";
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        /// <summary>Raised when the user ends editing (the host's typed value).</summary>
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public Text textComponent { get; set; }
        public Color caretColor { get; set; } = new Color(0.196f, 0.196f, 0.196f, 1f);
        public string text
        {
            get { return this.m_Text; }
            set
            {
                value = value ?? "";
                if (this.m_Text == value) return;
                this.m_Text = value;
                if (this.textComponent != null) this.textComponent.text = value;
                this.onValueChanged.Invoke(value);
            }
        }
    }

    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
    }

    public class GraphicRaycaster : BaseRaycaster
    {
    }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
