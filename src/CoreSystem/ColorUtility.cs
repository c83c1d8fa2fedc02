/*
 * Converts HTML-style color strings to Color, and writes a Color back as six hex digits. Strings
 * starting with '#' are read as hex, with short forms expanded and alpha defaulting to opaque.
 * Other strings are matched case-insensitively against a small table of names.
 */
using System.Globalization;
using UnityEngine;

namespace CoreSystem
{
    /// <summary>
    /// HTML 形式の色文字列（"#RRGGBB" / "#RRGGBBAA" / "#RGB" / "#RGBA" / 色名）と Color の変換
    /// </summary>
    public static class ColorUtility
    {
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            // On every failure path the out color is opaque white.
            color = new Color(1f, 1f, 1f, 1f);
            if (string.IsNullOrEmpty(htmlString)) return false;
            if (htmlString[0] != '#') return TryParseName(htmlString, out color);
            string hex = htmlString.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
            {
                string wide = "";
                // Short forms double each digit: "#F80" becomes "FF8800".
                foreach (char c in hex) wide += new string(c, 2);
                hex = wide;
            }
            if (hex.Length != 6 && hex.Length != 8) return false;
            if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            // Six digits carry no alpha, so the value moves up a byte and FF is added: 0xFF8800
            // becomes 0xFF8800FF.
            if (hex.Length == 6) v = (v << 8) | 0xFF;
            // Bytes are read from high to low as r, g, b, a and divided by 255, so 0x80 gives
            // about 0.502.
            color = new Color(((v >> 24) & 0xFF) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }

        public static string ToHtmlStringRGB(Color color)
        {
            return Byte(color.r) + Byte(color.g) + Byte(color.b);
        }

        private static string Byte(float f)
        {
            // The component is clamped to 0..1 first. So 1.2 writes "FF", and 0.5 gives 127.5,
            // which rounds to 128, "80". Alpha is never written.
            int v = (int)System.Math.Round(Mathf.Clamp01(f) * 255f);
            return v.ToString("X2");
        }

        private static bool TryParseName(string name, out Color color)
        {
            switch (name.ToLowerInvariant())
            {
                case "red": color = new Color(1f, 0f, 0f, 1f); return true;
                case "green": color = new Color(0f, 1f, 0f, 1f); return true;
                case "blue": color = new Color(0f, 0f, 1f, 1f); return true;
                case "white": color = new Color(1f, 1f, 1f, 1f); return true;
                case "black": color = new Color(0f, 0f, 0f, 1f); return true;
                case "yellow": color = new Color(1f, 0.92156863f, 0.015686275f, 1f); return true;
                case "cyan": color = new Color(0f, 1f, 1f, 1f); return true;
                case "magenta": color = new Color(1f, 0f, 1f, 1f); return true;
                case "gray": case "grey": color = new Color(0.5f, 0.5f, 0.5f, 1f); return true;
                // Unknown names return false with opaque white.
                default: color = new Color(1f, 1f, 1f, 1f); return false;
            }
        }
    }
}
