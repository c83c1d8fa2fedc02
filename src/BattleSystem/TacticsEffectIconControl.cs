/*
 * Fills one tactic panel's image and its TextMeshPro text, rewriting certain characters in the
 * text before display.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace BattleSystem
{
    public class TacticsEffectIconControl : MonoBehaviour
    {
        // 戦術アイコンを入れる画像のセット
        public Image icon;
        public TextMeshProUGUI text;


        public void CreateIcon(Sprite p)
        {
            icon.sprite = p;
        }

        public void CreateText(string s)
        {
            // Full-width equals becomes "=", the middle dot becomes "/" and "&" becomes "#", e.g.
            // "攻＝上・防" is shown as "攻=上/防".
            text.text = s.Replace("＝", "=").Replace("・", "/").Replace("&", "#");
        }

        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
