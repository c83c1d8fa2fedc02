// Stand-in for TextMesh Pro (package com.unity.textmeshpro, namespace TMPro): TMP_Text with its text, colour and
// size, and TextMeshProUGUI (UI text). Nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        string m_text = "";
        public virtual string text { get { return this.m_text; } set { this.m_text = value ?? ""; } }
        public float fontSize { get; set; } = 36f;
        public int maxVisibleCharacters { get; set; } = 99999;
    }

    public class TextMeshProUGUI : TMP_Text { }

}
