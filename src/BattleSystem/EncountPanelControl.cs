/*
 * Fills the encounter summary panel: summed stats and HP for the player and enemy sides, a
 * tactical skill name and check mark for each battle division, and each side's flag and dominion
 * name. Init resets the panel position and calls View, which also sets the flags. EncountUpdata
 * refreshes the stats, the field and the tactics, but only while a battle is running and
 * battleData.mode is false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using TMPro;
using CoreSystem;
using DataSet;
using static DataSetDef;

namespace BattleSystem
{
    //進行状況を表示するパネルに紐ついたクラス
    //敵味方のステータスと名前、HPを表示する
    public class EncountPanelControl : MonoBehaviour
    {
        // 親クラス参照
        public BattleView view;
        public BattleControl ctrl;
        public BattleCalc calc;
        public FieldPanelControl field;

        // --- ダメージ結果表示パネル
        public List<Sprite> flagsImageList;
        public List<Image> flags;
        public List<TextMeshProUGUI> tacticalSkillNames;  // 戦術スキル名
        public List<Image> tacticalSkillCheckMarks;   // チェックマーク

        public List<TextMeshProUGUI> statusTexts;     // 攻・防・速・知
        public List<Image> hp;                        // HPゲージ
        public List<TextMeshProUGUI> hpText;          // HPの数値
        public List<TextMeshProUGUI> dominion;           // 軍名
        // --- ダメージ結果表示パネル

        // 戦闘中の表示更新
        public void EncountUpdata()
        {
          // Refreshes nothing outside a battle or while battleData.mode is set.
          if(!ctrl.isBattling)
          {
              return;
          }
          if(UserDataSet.Save.gameData.battleData.mode)
          {
              return;
          }
          SetStatus();
          field.EncountFieldUpdate();
          SetTactics();

        }

        // 初期化と描画
        public void Init()
        {
            // Moves the panel back to its anchor before drawing.
            this.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;

            View();
        }

        // 生成(奪還前提)
        public void View()
        {
          // ステータス情報更新
          SetStatus();
          SetTactics();
          SetFlags((int)calc.BTL_Player[0].DOMINIONS, (int)calc.BTL_Enemy[0].enemyDivision.dominion);

        }

        // 戦術スキル表示
        void SetTactics()
        {
          // Labels are indexed by division index d, so the name and check mark lists need an entry
          // per division. Disabled divisions are skipped and keep their previous text.
          for(int d = 0; d < calc.battleDivision.Count; d++)
          {
            if(!calc.battleDivision[d].ENABLE)
            {
                continue;
            }

            SetTacticalSkillName(d);

            // Any nonzero enableTacticsSkill shows the check mark.
            if(calc.battleDivision[d].work.enableTacticsSkill == 0)
            {
                SetTacticalCheckMark(d, false);
            }
            else
            {
                SetTacticalCheckMark(d, true);
            }
          }
        }

        // 戦術スキル名をレベル付きで表示
        void SetTacticalSkillName(int d)
        {
          // An empty id leaves the label unchanged.
          if(calc.battleDivision[d].tactics.id.IsEmpty())
          {
              return;
          }

          TacticsDataSet tac = UserDataSet.tacticsDataSet.Find(a => a.id == calc.battleDivision[d].tactics.id);

          if(!tac.IsNull())
          {
            // For example, a level 3 skill appears as "Lv.3 " followed by its name.
            tacticalSkillNames[d].text = string.Format("Lv.{0} {1}", tac.USELEVEL, tac.name);
            CDebug.Logx(CDEnum.BTL, "戦術セット["+d+"]"+tacticalSkillNames[d].text);
          }
        }

        void SetTacticalCheckMark(int d, bool b)
        {
          tacticalSkillCheckMarks[d].enabled = b;
        }

        // 軍旗と軍名の表示
        void SetFlags(int p, int e)
        {
            // p and e index both flagsImageList and STR_DOMINIONS_NAME; slot 0 is the player side,
            // slot 1 the enemy side.
            flags[0].sprite = flagsImageList[p];
            dominion[0].text = STR_DOMINIONS_NAME[p];

            flags[1].sprite = flagsImageList[e];
            dominion[1].text = STR_DOMINIONS_NAME[e];
        }

        void SetStatus()
        {
            /* ステータスセット */
            List<int> pp = 6.SetInitialize();
            // Six-slot accumulators: indexes 0–3 are the four stats, 4 is current HP and 5 is
            // maximum HP, as the display below reads them.
            List<int> ep = 6.SetInitialize();


            foreach (var d in calc.BTL_Player)
            {
                // Divisions where CheckUnit() returns 0 are skipped. The others' STATUS lists are
                // merged into the total with SetList2List in "加算" mode.
                if (d.CheckUnit() != 0)
                {
                    pp = SetList2List(pp, d.STATUS, ENUM_SETPOWVAL.加算);
                }
            }
            foreach (var d in calc.BTL_Enemy)
            {
                if (d.CheckUnit() != 0)
                {
                    ep = SetList2List(ep, d.STATUS, ENUM_SETPOWVAL.加算);
                }
            }

            /* データ入力 */
            statusTexts[0].text = string.Format(
                "<color=#FF0000FF>攻：{0,6}</color>",
                pp[0]
            );
            statusTexts[1].text = string.Format(
                "<color=#FFAE00FF>防：{0,6}</color>",
                pp[1]
            );
            statusTexts[2].text = string.Format(
                "<color=#33FF00FF>速：{0,6}</color>",
                pp[2]
            );
            statusTexts[3].text = string.Format(
                "<color=#00C0FFFF>知：{0,6}</color>",
                pp[3]
            );

            // Slots 4–7 repeat the four stat formats for the enemy totals; {0,6} right-aligns each
            // number in six characters.
            statusTexts[4].text = string.Format(
                "<color=#FF0000FF>攻：{0,6}</color>",
                ep[0]
            );
            statusTexts[5].text = string.Format(
                "<color=#FFAE00FF>防：{0,6}</color>",
                ep[1]
            );
            statusTexts[6].text = string.Format(
                "<color=#33FF00FF>速：{0,6}</color>",
                ep[2]
            );
            statusTexts[7].text = string.Format(
                "<color=#00C0FFFF>知：{0,6}</color>",
                ep[3]
            );

            // Shown as current/max, for example 120/300.
            hpText[0].text = pp[4] +"/"+ pp[5]; // 味方総HP
            hpText[1].text = ep[4] +"/"+ ep[5]; // 敵総HP

            // The ratio is computed in FLOAT and then cast; 120/300 gives a fill of 0.4.
            hp[0].fillAmount = (float)((FLOAT)pp[4] / (FLOAT)pp[5]);
            hp[1].fillAmount = (float)((FLOAT)ep[4] / (FLOAT)ep[5]);

        }
    }
}
