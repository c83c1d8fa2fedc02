/*
 * Spawns tactic panels for the player (side 0) or enemy (side 1) under a parent object for each
 * side, and tracks them in effects so that DeleteAll can destroy them. SetPosition moves both
 * parents vertically to suit BattleView.statusMode, and GetIcons turns an attribute label into its
 * index in a fixed list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    public class TacticsEffectControl : MonoBehaviour
    {
        // 戦術パネルプレハブ
        public BattleView view;
        /// <summary>
        /// Each instance needs a TacticsEffectIconControl and a RectTransform, which
        /// CreateTacticsEffectIcon reads.
        /// </summary>
        public GameObject TacticsEffectPrefab;

        // 戦術イメージリスト画像
        public List<Sprite> images;

        // 属性のリスト
        private List<string> icons = new List<string>{ "男", "女", "人",
                                               "魔", "神", "獣", "樹", "海", "器",
                                               "竜", "死", "蟲",
                                               "炎", "雷", "氷", "毒", "飛", "騎", "夜", "超", "全",
                                               "愚", "攻", "防",  "速", "知",
                                               "治"
        };
        // 親となるParticle
        public List<GameObject> sideParent;

        // 生成するパーティクルを格納する
        public List<GameObject> effects;
        /// <summary>
        /// 戦術アイコンの生成を行う
        /// </summary>
        /// <param name="side">プレイヤー側か[0]敵側か[1]</param>
        /// <param name="icon">画像データ</param>
        /// <param name="text">戦術説明文</param>
        public void CreateTacticsEffectIcon(int side , int icon, string text)
        {
            // 生成
            var obj = Instantiate(TacticsEffectPrefab, sideParent[side].transform) as GameObject;
            // Enemy panels are mirrored horizontally through an x scale of -1.
            if (side == 1)
                obj.GetComponent<RectTransform>().localScale = new Vector3(-1, 1, 1);

            // icon indexes images directly, so it must be within that list's range.
            obj.GetComponent<TacticsEffectIconControl>().CreateIcon(images[icon]);
            obj.GetComponent<TacticsEffectIconControl>().CreateText(text);
            obj.name = side == 0 ? "P" : "E" + images[icon].name;
            effects.Add(obj);
        }

        /// <summary> 存在する属性を取得する </summary>
        public int GetIcons(string s)
        {
            // Returns -1 for a label that is not in the list.
            return icons.IndexOf(s);
        }

        // ビュー画面モードを判定し位置をチェンジ
        public void SetPosition()
        {
            // statusMode 0 puts both parents at y -155, and any other mode puts them at -180. The
            // x positions are kept.
            if (view.statusMode == 0)
            {
                sideParent[0].GetComponent<RectTransform>().localPosition = new Vector2(sideParent[0].GetComponent<RectTransform>().localPosition.x, -155);
                sideParent[1].GetComponent<RectTransform>().localPosition = new Vector2(sideParent[1].GetComponent<RectTransform>().localPosition.x, -155);
                return;
            }
            sideParent[0].GetComponent<RectTransform>().localPosition = new Vector2(sideParent[0].GetComponent<RectTransform>().localPosition.x, -180);
            sideParent[1].GetComponent<RectTransform>().localPosition = new Vector2(sideParent[1].GetComponent<RectTransform>().localPosition.x, -180);
        }

        /// <summary>
        /// Removes only the list entry. The GameObject itself is not destroyed.
        /// </summary>
        public void Delete(int i)
        {
            effects.RemoveAt(i);
        }

        /// <summary>
        /// Destroys every tracked panel, then empties the list.
        /// </summary>
        public void DeleteAll()
        {
            foreach (GameObject o in effects)
                Destroy(o);

            effects.Clear();
        }

        void Start()
        {
        }

        void Update()
        {

        }
    }
}
