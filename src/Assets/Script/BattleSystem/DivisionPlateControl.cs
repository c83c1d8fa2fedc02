/*
 * Drives one division's tactics plate: it shows the division name and tactic skill label. It also
 * handles the plate button, which either clears the tactic or opens the tactics menu. SetDiviData
 * must supply the division and BattleCalc before the button is used.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DataSet;

namespace BattleSystem
{
    public class DivisionPlateControl : MonoBehaviour
    {
        /// <summary>
        /// 戦術プレート制御スクリプト
        /// </summary>
        #region -----[ public ]-----
        [HideInInspector]
        public BattleCalc calc;
        public TextMeshProUGUI skillname;
        public TextMeshProUGUI diviName;
        public DivisionData divi;
        #endregion -----[ public ]-----

        #region -----[ method ]-----

        /// <summary>
        /// 師団データをセットする
        /// </summary>
        public void SetDiviData(DivisionData dd, BattleCalc _c)
        {
            divi = dd;
            calc = _c;
        }

        /// <summary>
        /// 千日手専用フォントサイズ
        /// </summary>
        public void SetSize()
        {
            // A fixed smaller font and a 208x22 box for the stalemate-only display.
            skillname.fontSize = 16f;
            skillname.GetComponent<RectTransform>().sizeDelta = new Vector2(208f, 22f);
        }

        /// <summary>
        /// 指定戦術スキル名前をセットする
        /// </summary>
        public void SetName(List<string> n)
        {
            // The list must have at least two entries: index 0 is the division name, index 1 the
            // skill.
            diviName.text = n[0];
            skillname.text = n[1];
        }

        /// <summary>
        /// 指定戦術スキル名前をセットする
        /// </summary>
        public void SetSkill(string n)
        {
            skillname.text = n;
        }

        /// <summary>
        /// 戦術スキル名前を未設定にセットする
        /// </summary>
        public void DelSkill()
        {
            // A null text shows nothing on the label.
            skillname.text = null;

            CDebug.Logx(CDEnum.BTL, "戦術スキル解除");

        }

        #region -----[ 戦術プレート ]-----

        public void DivisonPlateDelete()
        {
            // When BattleCalc reports the tactic cleared, only the label is emptied and no menu
            // opens.
            if (calc.TacticsSkillClear(divi))
            {
                DelSkill();
                return;
            }
            // Otherwise the tactics menu is opened for this division's location.
            calc.HANDL.OpenTactical(calc.GetDivisionLocation(divi));
        }

        public void DivisonPlateButton()
        {
            // Presses do nothing for any division whose dominion is not 0, or while the save's
            // atheist flag is set.
            if (divi.dominion != 0)
            {
                return;
            }
            if (UserDataSet.Save.gameData.atheist)
            {
                return;
            }
            DivisonPlateDelete();
        }

        #endregion -----[ 戦術プレート ]-----

        #endregion -----[ method ]-----

        #region //
        private void Start()
        {
        }
        private void Update()
        {
        }
        #endregion //
    }
}
