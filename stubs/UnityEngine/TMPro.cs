// Stand-in for TextMesh Pro (package com.unity.textmeshpro, namespace TMPro): TMP_Text with its text, colour and
// size, TextMeshProUGUI (UI text) and TextMeshPro (text in the world). Nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions { TopLeft = 257, Top = 258, TopRight = 260, Left = 513, Center = 514, Right = 516, BottomLeft = 1025, Bottom = 1026, BottomRight = 1028 }

    public enum FontStyles { Normal = 0, Bold = 1, Italic = 2, Underline = 4, LowerCase = 8, UpperCase = 16 }

    public abstract class TMP_Text : MaskableGraphic
    {
        string m_text = "";
        public virtual string text { get { return this.m_text; } set { this.m_text = value ?? ""; } }
        public void SetText(string sourceText) { this.text = sourceText; }
        public float fontSize { get; set; } = 36f;
        public FontStyles fontStyle { get; set; }
        public TextAlignmentOptions alignment { get; set; } = TextAlignmentOptions.TopLeft;
        public bool enableAutoSizing { get; set; }
        public bool richText { get; set; } = true;
        public bool enableWordWrapping { get; set; } = true;
        public int maxVisibleCharacters { get; set; } = 99999;
        public float alpha { get { return this.color.a; } set { Color c = this.color; c.a = value; this.color = c; } }
        public Color faceColor { get { return this.color; } set { this.color = value; } }
        public float preferredWidth { get { return this.m_text.Length * this.fontSize * 0.5f; } }
        public float preferredHeight { get { return this.m_text.Split('\n').Length * this.fontSize; } }
        public void ForceMeshUpdate() { }
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}
