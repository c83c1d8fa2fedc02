/*
 * Drives one division's status panel during battle. SetProperty binds the panel to a division's
 * data and the battle objects and hides every cursor. StatusUpdata then applies a DiviUpdateCode:
 * it animates the total and per-unit HP gauges, shows cursors for the attacker and defenders,
 * greys out dead units, and tweens the HP and four stat numbers, whose property setters write the
 * on-screen text. If the update carries recovery entries, a coroutine waits and then recomputes
 * the totals with the recovered values. The six-slot motion list is filled by SetMotionControl and
 * cleared at the end of each update. Pointer handlers show the cursor, info card and tooltip, pick
 * a target on click, and clear or open the tactical skill; DivisionSwitchController only copies
 * sprites into its icons.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using TMPro;
using CoreSystem;
using DataSet;
using static DataSetDef;

using static CoreSystem.CoreExtensions;

namespace BattleSystem
{
    // 師団の管理クラス

    public class DivisionStatusController : MonoBehaviour
    {
        //師団データ
        DivisionData divisiondata;
        /// <summary>
        /// Division index received in SetProperty; OnPushPanel passes it to SetDivisionTarget as
        /// the division being targeted.
        /// </summary>
        private int divi;

        //親クラス参照
        [SerializeField] private BattleView view;
        [SerializeField] private BattleCalc calc;
        [SerializeField] private MainPanelControl main;

        /// <summary>
        /// One slot per unit position (six in all), indexed by a motion's U value; slots are null
        /// until SetMotionControl fills them.
        /// </summary>
        public List<UnitMotionControl> motion;

        public List<Sprite> divisionCursorList;

        //情報カードView
        public UnitInformationCardControl info;

        // [表示内容] 師団名
        public TextMeshProUGUI diviName;

        // [表示内容] スキル
        public GameObject tactics;
        public TextMeshProUGUI tacticsText;

        // [表示内容] 隊員画像（+カバー）
        public List<GameObject> units;
        public List<Image> leader;
        public List<Image> hpGaugePersonal;

        //カーソル
        public List<Image> cursor;
        /// <summary>
        /// Parsed in StatusUpdata on every update: index 0 is the default and defender cursor
        /// color, index 1 the attacker's.
        /// </summary>
        List<string> cursorColor = new List<string>()
        {
            "#EFF2007E", // 黄色
            "#F200007E", // 赤　
        };

        // [表示内容] HPゲージ その1
        public Image hpGaugeTotal;
        public TextMeshProUGUI hpTextTotal;

        /// <summary>
        /// The HP setter keeps hpTextTotal in step with the value, which lets DOTween.To animate
        /// the displayed number. Writing _hp directly bypasses the text.
        /// </summary>
        public int _hp;
        public int HP 
        {
            get
            {
                return _hp;
            }

            set
            {
                _hp = value;
                hpTextTotal.text = _hp.ToString();
            }
        }

        /// <summary>
        /// Same pattern as HP; status[0] to status[3] show pow, def, spd and wis, so status needs
        /// at least four entries.
        /// </summary>
        public int _pow;
        public int pow 
        {
            get
            {
                return _pow;
            }

            set
            {
                _pow = value;
                status[0].text = _pow.ToString();
            }
        }
        public int _def;
        public int def 
        {
            get
            {
                return _def;
            }

            set
            {
                _def = value;
                status[1].text = _def.ToString();
            }
        }
        public int _spd;
        public int spd 
        {
            get
            {
                return _spd;
            }

            set
            {
                _spd = value;
                status[2].text = _spd.ToString();
            }
        }
        public int _wis;
        public int wis 
        {
            get
            {
                return _wis;
            }

            set
            {
                _wis = value;
                status[3].text = _wis.ToString();
            }
        }

        public List<TextMeshProUGUI> status;

        // Start is called before the first frame update
        void Start()
        {
            // Runs once the scene starts, so motion is indexable before any SetMotionControl call
            // arrives.
            InitMotionControl();
        }

        // 紐付け初期化
        public void InitMotionControl()
        {
            CDebug.Logx(CDEnum.BTL, "紐付け初期化");
            // Six null slots let SetMotionControl assign by position without growing the list.
            motion = new List<UnitMotionControl>();
            for (int i = 0; i < 6; i++)
            {
                motion.Add(null);
            }
        }

        // 登録
        public void SetMotionControl(UnitMotionControl _m)
        {
            CDebug.Logx(CDEnum.BTL, "★モーション紐付け(師団)"+_m.U+"："+calc.battleDivision[_m.D].unit[_m.U].unique);
            // StatusUpdata and RecoveryUpdata clear the list to zero length, so it is rebuilt
            // here; assigning motion[_m.U] on an empty list would throw.
            if (motion.Count == 0)
            {
                InitMotionControl();
            }
            motion[_m.U] = _m;
        }

        /// <summary>
        /// Must run before StatusUpdata or any pointer handler, since those dereference
        /// divisiondata, calc, main and view.
        /// </summary>
        public void SetProperty(DivisionData dd, BattleCalc bc, BattleView bv, MainPanelControl mp, UnitInformationCardControl info, int d)
        {
            divisiondata = dd;
            view = bv;
            calc = bc;
            main = mp;
            this.info = info;

            divi = d;

            foreach (Image cur in cursor)
            {
                cur.enabled = false;
            }
        }

        // Update is called once per frame
        void Update()
        {
        
        }

        private void CreatePlate()
        {

        }

        // すべてのカーソルを非表示へ
        public void CursorHideAll()
        {
            for(int i = 0; i < cursor.Count; i++)
            {
                cursor[i].enabled = false;
            }
        }

        // 全ステータスの更新 (総合評価更新はなし)
        public void StatusUpdata(DiviUpdateCode up)
        {
            CDebug.Logx(CDEnum.BTL,"DivisionStatusController:ステータスの更新 【"
                + divisiondata.unique +
            "】");

            DiviUpdateCode.HP _total = new DiviUpdateCode.HP();
            // Null entries count as zero. For example, entries 30/50, null and 20/50 give a total
            // of now 50 and max 100.
            _total.now = up.hp.Sum(a => a.IsNull() ? 0 : a.now);
            _total.max = up.hp.Sum(a => a.IsNull() ? 0 : a.max);
            // Every tween duration is scaled by view.xWait, so one factor speeds up or slows down
            // the whole display.
            hpGaugeTotal.DOFillAmount(_total.GetHpPer, 0.50f * view.xWait).SetEase(Ease.OutExpo);

            Color HEX_YELLOW;
            Color HEX_RED;
            // The parse results are not checked, so a bad string leaves the color at its default
            // value.
            ColorUtility.TryParseHtmlString(cursorColor[0], out HEX_YELLOW);
            ColorUtility.TryParseHtmlString(cursorColor[1], out HEX_RED);

            // カーソル初期化
            for (int i = 0; i < cursor.Count; i++)
            {
                // Every cursor goes back to the default color and is hidden, so a cursor from a
                // previous update never lingers.
                cursor[i].color = HEX_YELLOW;
                cursor[i].enabled = false;
            }

            // カーソル表示(防衛側)
            for (int i = 0; i < divisiondata.unit.Count; i++)
            {
                // A position listed in up.def gets a default-colored cursor. If it is also up.att,
                // the check below runs afterwards and turns it red. The loop is bounded by
                // divisiondata.unit.Count, so cursor must have at least that many entries.
                for(int c = 0; c < up.def.Count; c++)
                {
                    if(up.def[c] == i)
                    {
                        cursor[i].enabled = true;
                    }
                }

                // カーソル表示(攻撃側)
                if (up.att == i)
                {
                    cursor[i].color = HEX_RED;
                    cursor[i].enabled = true;
                    CDebug.Logx(CDEnum.BTL, "(攻撃)カーソル表示："+up.att);
                }
            }

            // 個別HPゲージ
            for (int i = 0; i < up.hp.Count; i++)
            {
                // A negative loc means the entry has no gauge slot and is skipped.
                if(up.hp[i].loc >= 0)
                {
                    hpGaugePersonal[up.hp[i].loc].DOFillAmount(up.hp[i].GetHpPer, 0.50f * view.xWait).SetEase(Ease.OutExpo);
                }
            }
                        
            // 表示隊員モノクロへ
            for(int i = 0; i < divisiondata.unit.Count; i++)
            {
                // Only positions that pass CheckUnit are touched. "Death" gets main.materials[0],
                // and any other state sets the material to null, restoring the default look.
                if (divisiondata.CheckUnit(i))
                {
                    units[i].GetComponent<Image>().material = up.life[i] == "Death" ? main.materials[0] : null;
                }
            }

            // 師団HP
            DOTween.To(() => HP, n  => HP = n, up.hp.Sum(a => a.IsNull() ? 0 : a.now), 0.50f * view.xWait).SetEase(Ease.Linear);

            // ステータス
            CDebug.Logx(CDEnum.BTL, "status "+string.Join("/", up.status.ConvertAll(a => a.ToString())));
            // Stats tween over half the HP duration, moving from the current values to
            // up.status[0..3].
            DOTween.To(() => pow, n  => pow = n, up.status[0], 0.25f * view.xWait).SetEase(Ease.Linear);
            DOTween.To(() => def, n  => def = n, up.status[1], 0.25f * view.xWait).SetEase(Ease.Linear);
            DOTween.To(() => spd, n  => spd = n, up.status[2], 0.25f * view.xWait).SetEase(Ease.Linear);
            DOTween.To(() => wis, n  => wis = n, up.status[3], 0.25f * view.xWait).SetEase(Ease.Linear);

            // 回復時は個別処理
            if (up.recovery.Count > 0)
            {
                // With recovery entries, the return skips the clear below and RecoveryUpdata
                // clears motion instead.
                StartCoroutine(RecoveryUpdata(up.hp, up.recovery));
                return;
            }

            // Emptying motion makes the next SetMotionControl rebuild the six slots.
            motion.Clear();
        }

        // 各ユニットヘルス情報更新
        IEnumerator RecoveryUpdata(List<DiviUpdateCode.HP> hp, List<DiviUpdateCode.HP> rec)
        {
            CDebug.Logx(CDEnum.BTL,"<b><color=blue>--再生演出終了待機(師団)--\u3000"+ divisiondata.unique + "</color></b>");
            // Realtime wait, so it ignores Time.timeScale; its length equals the stat tween time.
            yield return new WaitForSecondsRealtime(0.25f * view.xWait);

            // 全体
            DiviUpdateCode.HP _total = new DiviUpdateCode.HP();
            // For each position c, a recovery entry with loc == c replaces hp[c] in the total. For
            // example, hp[1] = 10/50 with a recovery entry 40/50 at loc 1 adds 40/50.
            for (int c = 0; c < hp.Count; c++)
            {
                DiviUpdateCode.HP _s = rec.Find(a => a.loc == c);
                if (_s.IsNull())
                {
                    _total.now += hp[c].now;
                    _total.max += hp[c].max;
                    CDebug.Logx(CDEnum.BTL,"["+c+"]"+"HP合計max："+_total.max+" / "+hp[c].max);
                }
                else
                {
                    _total.now += _s.now;
                    _total.max += _s.max;
                    CDebug.Logx(CDEnum.BTL,"["+c+"]"+"re合計max："+_total.max+" / "+_s.max);
                }
            }
            CDebug.Logx(CDEnum.BTL,"累計："+_total.GetHpPer+" now="+_total.now+" / max="+_total.max);
            hpGaugeTotal.DOFillAmount(_total.GetHpPer, 0.50f * view.xWait).SetEase(Ease.OutExpo);

            // 個別
            for (int c = 0; c < rec.Count; c++)
            {
                // Only the recovered slots get new per-unit gauges.
                hpGaugePersonal[rec[c].loc].DOFillAmount(rec[c].GetHpPer, 0.50f * view.xWait).SetEase(Ease.OutExpo);
            }
            
            // The displayed HP number animates to the recomputed total, which includes the
            // recovered values.
            DOTween.To(() => HP, n  => HP = n, _total.now, 0.50f * view.xWait).SetEase(Ease.Linear);

            motion.Clear();
        }

        // 戦術スキル解除
        public void DelSkill()
        {
            // Only the label is blanked; whether the skill is actually removed is decided in calc.
            tacticsText.text = null;
            CDebug.Logx(CDEnum.BTL, "戦術スキル解除");
        }

        // --- 以下はイベント設定用

        // 師団スキルクリック処理
        public void DivisonPlateDelete()
        {
            // If calc reports the skill cleared, the label is blanked. Otherwise the tactical
            // window opens for this division's location.
            if (calc.TacticsSkillClear(divisiondata))
            {
                // 情報パネルに上書き
                DelSkill();
            }
            else
            {
                calc.HANDL.OpenTactical(calc.GetDivisionLocation(divisiondata));
            }

        }

        // 戦術スキルボタン
        public void OnPushTacticsButton()
        {
            CDebug.Logx(CDEnum.BTL,"----->師団："+divisiondata.unique);

            // Only divisions with dominion 0 react, and only while the save's atheist flag is
            // false.
            if (divisiondata.dominion != 0)
            {
                return;
            }

            if (UserDataSet.Save.gameData.atheist)
            {
                return;
            }

            DivisonPlateDelete();
        }

        // パネルボタン
        public void OnPushPanel(int n)
        {
            CDebug.Logx(CDEnum.BTL,"----->師団：" + divi + "　位置：" + n);

            // 死亡ならターゲット不可
            if (divisiondata.CheckDeath(n))
            {
                return;
            }

            // The target is set for the first current division, then Set2Target is run for the
            // player side. Dead positions return above and never become targets.
            main.SetDivisionTarget(calc.currentDivision[0], divi, n);
            calc.Set2Target(ENUM_BATTLE_SIDE.プレイヤー側, calc.currentDivision[0]);
        }

        // パネル侵入
        public void OnEnterPanel(int n)
        {
            // The cursor is shown even when the info card is already visible; in that case the
            // early return also skips the tooltip.
            cursor[n].enabled = true;

            if (info.isView)
            {
                return;
            }

            info.Init(divisiondata.unit[n]);
            info.Show();

            // Any pending tooltip coroutine is stopped first. A new one starts only while
            // main.tipView is false.
            if (!main.tipCoroutine.IsNull())
            {
                StopCoroutine(main.tipCoroutine);
            }

            if (!main.tipView)
            {
                main.tipCoroutine = StartCoroutine(main.CreateToolTip(divisiondata.unit[n]));
            }
        }
        // パネル退室
        public void OnExitPanel(int n)
        {
            // Hides the cursor whatever color StatusUpdata gave it.
            cursor[n].enabled = false;
            info.Hide();
            main.DeleteToolTip();
        }

        // ボタンロック
        public void OnLock()
        {
            // Assumes every unit object carries a Button component.
            foreach (var u in units)
            {
                u.GetComponent<Button>().interactable = false;
            }
        }

        public void OnUnLock()
        {
            foreach (var u in units)
            {
                u.GetComponent<Button>().interactable = true;
            }
        }
        // --- 以上はイベント設定用
    }

    // 師団切替演出クラス

    public class DivisionSwitchController : MonoBehaviour
    {
        // 切替え画像
        public List<Image> icons;

        // Start is called before the first frame update
        void Start()
        {
        
        }

        // Update is called once per frame
        void Update()
        {
        
        }

        /// <summary>
        /// ic must hold at least as many sprites as there are icons; extra sprites are ignored.
        /// </summary>
        public void SetIconImage(List<Sprite> ic)
        {
            for (int i = 0; i < icons.Count; i++)
            {
                icons[i].sprite = ic[i];
            }
        }
    }
}
