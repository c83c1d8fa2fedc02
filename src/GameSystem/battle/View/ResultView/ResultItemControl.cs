/*
 * Displays one reward item in the result window, with a background image, an icon, rank, count and
 * name text, and a tooltip. Init must be called first with the tooltip object and its text
 * component, and SetToolTip must supply the comment before ShowToolTip can display it.
 */
using CoreSystem;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class ResultItemControl : MonoBehaviour
    {

        public Image image;   //アイコンの背景画像
        public Image icon;    //アイコン本体
        public TextMeshProUGUI rankText;
        public TextMeshProUGUI countText;
        public TextMeshProUGUI itemName;
        /// <summary>
        /// Assigned by Init and written by ShowToolTip.
        /// </summary>
        TextMeshProUGUI text;

        //ツールチップ用
        GameObject toolTips;

        string comment;

        public void Init(GameObject tips, TextMeshProUGUI comm)
        {
            toolTips = tips;
            text = comm;
        }

        public void SetIcon(Sprite p)
        {
            // When IsNull reports true, the icon Image is disabled instead of showing an empty
            // sprite.
            if (p.IsNull())
            {
                icon.enabled = false;
            }
            else
            {
                icon.sprite = p;
                icon.enabled = true;
            }
        }

        public void SetImage(Sprite p)
        {
            if (p.IsNull())
            {
                image.enabled = false;
            }
            else
            {
                image.sprite = p;
                image.enabled = true;
            }
        }

        public void SetRank(string rank)
        {
            rankText.text = "R" + rank;
        }

        public void SetCount(string count)
        {
            // An empty string clears the text; otherwise "5" shows "x5".
            countText.text = count == "" ? "" : "x" + count;
        }

        //ツールチップ表示
        public void ShowToolTip()
        {
            // Places the tooltip 50 units below the item in world-space position, not anchored
            // position.
            Vector2 pos = new Vector2(GetComponent<RectTransform>().position.x, GetComponent<RectTransform>().position.y - 50);
            toolTips.GetComponent<RectTransform>().position = pos;
            // Each ';' in the comment becomes a line break, so "a;b" shows as two lines.
            text.text = comment.Replace(';', '\n');
            CDebug.Logx(CDEnum.BTL, toolTips.GetComponent<RectTransform>().anchoredPosition.ToString());
            toolTips.SetActive(true);
        }
        //ツールチップ非表示
        public void HideToolTip()
        {
            toolTips.SetActive(false);
        }

        public void SetToolTip(DataSet.ItemDataSet item)
        {
            // Only stores the comment; the text appears when ShowToolTip runs.
            comment = item.comment;
        }

        public void SetName(string n)
        {
            itemName.text = n;
        }

        private void Update()
        {
        }
    }
}
