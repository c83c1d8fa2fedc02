/*
 * Fills a unit information card from one UnitData: the battle sprite with a looping idle scale
 * tween, tactics, titles, policy, ailment icons, level, HP, equipment, text fields, four stat
 * lines and a skill list. Init does all the filling, and calls GetAilmentSkill, GetUnitRank and
 * CreateSkillInfo along the way; Show and Hide only switch the unitInfo panel on and off. Start
 * must run before Init, because it sets the tween range and the isStart flag that lets Init start
 * the tween once. Init also sets H101 before CreateSkillInfo runs, and CreateSkillInfo reads it to
 * gray out leading base skills.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

namespace BattleSystem
{
    public class UnitInformationCardControl : ControlBase
    {
        /// <summary>
        /// Values are positions in the ailment image list; GetAilmentSkill names only 痺れ (6) and 麻痺
        /// (7) through the enum and writes the other positions as literal numbers.
        /// </summary>
        private enum AILMENT : int
        {
            魅了, 呪い, 封印, 毒化, 削減, 解除, 痺れ, 麻痺, 停止, 凍結
        }
        public UnitData ud;
        public DivisionData dd;
        public BattleCalc calc;
        public MainPanelControl main;
        public BattleView _view;
        public UnityEngine.GameObject unitInfo;
        public TextMeshProUGUI id;

        public UnityEngine.UI.Image _image;
        public List<UnityEngine.UI.Image> divine;
        public TextMeshProUGUI title;
        public UnityEngine.UI.Image job;
        public UnityEngine.UI.Image leader;
        public TextMeshProUGUI unique;
        public TextMeshProUGUI division;

        public TextMeshProUGUI policyText;
        public TextMeshProUGUI alignmentText;
        public UnityEngine.UI.Image policy;
        public UnityEngine.UI.Image alignment;

        public TextMeshProUGUI statusValue;
        public TextMeshProUGUI statusRevision;

        public List<UnityEngine.UI.Image> ailment;

        public TextMeshProUGUI skill;
        public TextMeshProUGUI power;

        public TextMeshProUGUI level;
        public UnityEngine.UI.Image hpGauge;
        public TextMeshProUGUI hpText;
        public TextMeshProUGUI experience;
        public List<UnityEngine.UI.Image> equips;
        public UnityEngine.UI.Image parent;
        public List<TextMeshProUGUI> equipText;

        public TextMeshProUGUI tribe;
        public TextMeshProUGUI special;
        public TextMeshProUGUI script;
        public TextMeshProUGUI commment;

        public TextMeshProUGUI growth;
        public TextMeshProUGUI cost;
        public TextMeshProUGUI renk;
        public TextMeshProUGUI loyalty;
        public TextMeshProUGUI valor;
        public TextMeshProUGUI skillComm;
        public UnityEngine.GameObject close;
        public Toggle tacticsCheck;
        public TextMeshProUGUI tacticsName;
        [SerializeField]
        private List<Sprite> divineImage;
        [SerializeField]
        private List<Sprite> jobImage;
        [SerializeField]
        private List<Sprite> equipImage;
        [SerializeField]
        private List<Sprite> policyImage;
        [SerializeField]
        private List<Sprite> alignmentImage;
        [SerializeField]
        private List<Sprite> parentIcons;


        private List<string> statusName = new List<string>() {
        "攻撃",
        "防御",
        "速度",
        "知力"
        };
        /// <summary>
        /// Hex RGBA colors for the four stat lines, in the same order as the status lists built in
        /// Init: pow, def, spd, wis.
        /// </summary>
        private List<string> statusColor = new List<string>()
        {
            "FF0000FF",
            "FFAE00FF",
            "33FF00FF",
            "00C0FFFF"
        };
        /// <summary>
        /// Index 0 is for base skills, 1 for item skills, 2 for title skills and 3 for leader
        /// skills, matching the calls in CreateSkillInfo.
        /// </summary>
        private List<string> skillColor = new List<string>()
        {
            "FFFFFFFF",
            "9CD6FFFF",
            "5EFB86FF",
            "FF6565FF"
        };
        /// <summary>
        /// Replaces the list color for base skills whose index is below H101.
        /// </summary>
        private string skillColorGray = "888888FF";
        /// <summary>
        /// Indexed by the division's policy and appended to the policy name; the arrows reuse the
        /// stat colors, so index 2 adds a speed arrow and a wisdom arrow, and index 3 adds all
        /// four.
        /// </summary>
        private List<string> policyAdder = new List<string>()
        {
            "<color=#FF0000FF>↑</color>",
            "<color=#FFAE00FF>↑</color>",
            "<color=#33FF00FF>↑</color><color=#00C0FFFF>↑</color>",
            "<color=#FF0000FF>↑</color><color=#FFAE00FF>↑</color><color=#33FF00FF>↑</color><color=#00C0FFFF>↑</color>",
        };

        /// <summary>
        /// Target scale of the idle tween; X shrinks to 0.95 while Y grows to 1.05.
        /// </summary>
        private Vector2 _max;
        /// <summary>
        /// _timemin and _timemax bound the random duration of one tween half-cycle, in seconds.
        /// </summary>
        private float _timemin;
        private float _timemax;

        /// <summary>
        /// Three parallel lists, one entry per shown skill, rebuilt on each CreateSkillInfo call
        /// and joined into the skill, power and skillComm texts.
        /// </summary>
        private List<string> skillText = new List<string>();
        private List<string> skillPower = new List<string>();
        private List<string> skillID = new List<string>();

        /// <summary>
        /// Number of leading base skills drawn in gray; it is nonzero only when the unit's
        /// DOMINIONS equals calc.targetH101.
        /// </summary>
        private int H101;
        public bool isView = false;
        /// <summary>
        /// True while no idle tween runs, so the next Init should start one; a dead unit sets it
        /// back to true after killing the tween.
        /// </summary>
        private bool isStart = false;


        /// <summary>
        /// Sets the tween parameters and hides the panel until Show is called.
        /// </summary>
        void Start()
        {
            _max = new Vector2(0.95f, 1.05f);
            _timemin = 2.5f;
            _timemax = 3.5f;
            isStart = true;
            isView = false;
            unitInfo.SetActive(false);
        }

        void Update()
        {
        }
        /// <summary>
        /// The card is reused across units, so each visual property that a previous unit may have
        /// changed is reset here before it is set again.
        /// </summary>
        public void Init(UnitData ud)
        {
            this.ud = ud;
            dd = ud.DIVISION;
            if (ud.DOMINIONS == (int)calc.targetH101)
                H101 = calc.powerH101;
            else
                H101 = 0;
            // Per-stat gain over base, e.g. pow 120 with a base of 100 gives 20, which is later
            // shown as ↑20.
            List<int> statusRevision = new List<int>() { (ud.status.pow - ud.statusBase.pow), (ud.status.def - ud.statusBase.def), (ud.status.spd - ud.statusBase.spd), (ud.status.wis - ud.statusBase.wis) };
            List<int> status = new List<int>() { ud.status.pow, ud.status.def, ud.status.spd, ud.status.wis };
            // Clears any mirroring left on the sprite by a previous unit.
            _image.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 0, 0);
            // All ailment icons start off, and GetAilmentSkill turns back on only the ones the
            // current skills call for.
            for (int i = 0; i < ailment.Count; i++)
                ailment[i].enabled = false;
            // offset[0] is the sprite's x shift and offset[1] its y shift; when the dominion is
            // nonzero, the image is turned 180° about Y and the x shift is negated so the mirrored
            // sprite lines up.
            int offset = ud.unitDatas.offset[0];
            if (ud.dominion != 0)
            {
                _image.GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, 180, 0);
                offset = -ud.unitDatas.offset[0];
            }
            _image.GetComponent<RectTransform>().anchoredPosition = new Vector2(offset, ud.unitDatas.offset[1]);

            _image.sprite = AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(ud.unitDatas.image1[0], "bf") ?? "");
            // Drops any material left over from a dead unit shown earlier.
            _image.material = null;
            // Both axes use the same random duration so they stay in step, and the infinite Yoyo
            // loops swing between the current scale and _max.
            if (isStart)
            {
                isStart = false;
                float time = UnityEngine.Random.Range(_timemin, _timemax);
                _image.GetComponent<RectTransform>().DOScaleX(_max.x, time).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
                _image.GetComponent<RectTransform>().DOScaleY(_max.y, time).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            }
            // A dead unit gets no tween, unit scale, zero position (which overrides the offset
            // above) and main.materials[1]; isStart is set so the next living unit restarts the
            // tween.
            if (ud.DEATH)
            {
                _image.GetComponent<RectTransform>().DOKill();
                _image.GetComponent<RectTransform>().localScale = Vector2.one;
                _image.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
                _image.material = main.materials[1];
                isStart = true;
            }


            if (ud.work.useTactics.IsEmpty())
            {
                tacticsCheck.isOn = false;
                tacticsName.text = "";
            }
            else
            {
                tacticsCheck.isOn = true;
                tacticsName.text = ud.work.useTactics;
            }

            // There are two divine slots; -1 hides a slot, and any other value indexes
            // divineImage.
            for (int i = 0; i < 2; i++)
            {
                if (ud.divine[i] > -1)
                {
                    divine[i].enabled = true;
                    divine[i].sprite = divineImage[ud.divine[i]];
                }
                else
                    divine[i].enabled = false;
            }
            // Reads the first two title entries, so titles needs at least two elements.
            title.text = ud.titles[0].name + ud.titles[1].name;
            job.sprite = jobImage[ud.job];
            leader.enabled = ud.LEADER;
            unique.text = ud.unique;
            division.text = dd.unique;


            policyText.text = "";
            // A POLICY of -1 hides the policy icon; otherwise the text is the unit's policy name
            // followed by the arrows for the division's policy.
            if (ud.POLICY > -1)
            {
                policy.sprite = policyImage[ud.POLICY];
                policyText.text = DataSetDef.STR_UNITDATASET_POLICY[ud.POLICY] + policyAdder[dd.policy];
                policy.gameObject.SetActive(true);
            }
            else
                policy.gameObject.SetActive(false);
            GetAilmentSkill();

            if (GameDatas.debugLevel > 0)
            {
                id.gameObject.SetActive(true);
                id.text = "ID:" + ud.id;
            }
            else
            {
                id.gameObject.SetActive(false);
            }
            level.text = "Lv." + ud.levelData.level;
            // fillAmount works on a 0–1 range, which hp.Per is passed into directly.
            hpGauge.fillAmount = ud.hp.Per;
            // Both numbers are right-aligned to width 4, e.g. 85 of 1200 shows as "  85/1200".
            hpText.text = string.Format("{0,4}/{1,4}", ud.HP, ud.MAXHPBATTLE);
            experience.text = "Ex:" + ud.levelData.exp;
            //武器情報
            for (int i = 0; i < ud.unitDatas.equipSlot; i++)
            {
                // An equipID of -1 marks an empty slot; equips and equipText need at least
                // equipSlot entries.
                if (ud.unitDatas.equipID[i] > -1)
                {
                    equips[i].enabled = true;
                    equips[i].sprite = equipImage[ud.unitDatas.equipID[i]];
                    equipText[i].text = ud.equips[i].name;
                }
                else
                {
                    equips[i].enabled = false;
                    equipText[i].text = "";
                }
            }
            // A parent of -1 hides the icon; any other value indexes parentIcons.
            if (ud.parent == -1)
                parent.gameObject.SetActive(false);
            else
            {
                parent.gameObject.SetActive(true);
                parent.sprite = parentIcons[ud.parent];
            }

            tribe.text = "種族：<color=#FEFFA1FF>" + ud.tribe + "</color>";
            special.text = "特攻：<color=#FF9696FF>" + ud.special + "</color>";
            // Full-width spaces (U+3000) and semicolons are removed from the script and comment
            // texts.
            script.text = ud.GetInfoScript().Replace("\u3000","").Replace(";","");
            commment.text = ud.unitDatas.comment.Replace("\u3000", "").Replace(";", "");
            growth.text = "成長:" + ud.unitDatas.growth;
            cost.text = "Cost:" + ud.cost.ToString();
            loyalty.text = "忠誠:" + ud.loyalty;
            valor.text = "武功:" + ud.valor;
            renk.text = GetUnitRank();

            statusValue.text = "";
            // Values above 9999 are capped, so a stat of 12000 shows as 9999.
            for (int i = 0; i < 4; i++)
                statusValue.text += string.Format("<color=#{0}>{1}</color>\n", statusColor[i], status[i] > 9999?9999: status[i]);
            this.statusRevision.text = "";
            // The three-section format shows a positive value as ↑20, a negative one as ↓15
            // without its minus sign, and zero as an empty line.
            for (int i = 0; i < 4; i++)
                this.statusRevision.text += string.Format("<color=#{0}>{1}</color>\n", statusColor[i], statusRevision[i].ToString("↑#;↓#;"));


            //スキル
            CreateSkillInfo();
            return;
        }

        /// <summary>
        /// Each threshold check overwrites the previous result, so the smallest passing bound wins;
        /// for example, rank 30 passes &lt;48, &lt;40 and &lt;32 but not &lt;24, giving B級, while
        /// rank 48 or above keeps Z級.
        /// </summary>
        private string GetUnitRank()
        {
            string s = "Z級";
            if (ud.levelData.rank < 48)
                s = "S級";
            if (ud.levelData.rank < 40)
                s = "A級";
            if (ud.levelData.rank < 32)
                s = "B級";
            if (ud.levelData.rank < 24)
                s = "C級";
            if (ud.levelData.rank < 16)
                s = "D級";
            if (ud.levelData.rank < 10)
                s = "E級";
            if (ud.levelData.rank < 6)
                s = "F級";
            if (ud.levelData.rank < 2)
                s = "G級";
            // This category, or dominion 1, shows no grade, and the result then begins with a
            // space before the name.
            if (ud.unitDatas.category == "武将兵" || ud.DOMINIONS == 1)
                s = "";
            return string.Format("{0} {1}", s, ud.unitDatas.name);
        }

        /// <summary>
        /// The groups are added in the order base, item, title, then leader (leader only for
        /// leaders); since every entry is inserted at the front, the final text lists leader skills
        /// first and base skills last, and within a group later entries appear above earlier ones.
        /// </summary>
        private void CreateSkillInfo()
        {
            skill.text = "";
            skillText.Clear();
            skillPower.Clear();
            skillID.Clear();
            CreateSkillInfo(ud.unitDatas.skillBase, skillColor[0], true);
            CreateSkillInfo(ud.skillItem, skillColor[1]);
            CreateSkillInfo(ud.skillTitle, skillColor[2]);
            if (ud.LEADER)
                CreateSkillInfo(ud.unitDatas.leader, skillColor[3]);
            skill.text = string.Join("\n", skillText.ToArray());
            power.text = string.Join("\n", skillPower.ToArray());
            skillComm.text = string.Join("\n", skillID.ToArray());
        }

        /// <summary>
        /// i counts raw positions, including entries with an empty id that are skipped, so H101
        /// grays the first H101 slots rather than the first H101 shown skills.
        /// </summary>
        private void CreateSkillInfo(List<SkillData> sd, string color, bool basic = false)
        {
            for (int i = 0; i < sd.Count; i++)
            {
                if (!sd[i].id.IsEmpty())
                {
                    // A power of exactly 1000 is shown as a blank.
                    string s = sd[i].power == 1000 ? " " : sd[i].power.ToString();
                    skillText.Insert(0, string.Format("<color=#{0}>{1}:</color>", basic && H101 > i ? skillColorGray : color, sd[i].name));
                    skillPower.Insert(0, string.Format("<color=#{0}>{1}</color>", basic && H101 > i ? skillColorGray : color, s));
                    skillID.Insert(0, string.Format("<color=#{0}>{1}</color>", basic && H101 > i ? skillColorGray : color, GetSkillComment(sd[i])));
                }
            }
        }

        /// <summary>
        /// Uses the first passive entry with a matching id; a skill with no passive entry gets an
        /// empty comment line.
        /// </summary>
        private string GetSkillComment(SkillData skill)
        {
            PassiveDataSet passive = UserDataSet.passiveDataSet.FirstOrDefault(a => a.id == skill.id);
            return passive.IsNull() ? "" : passive.comment;
        }

        /// <summary>
        /// Turns on the ailment icon for each matching skill id; ids not listed leave the icons
        /// unchanged, and several ids share index 4.
        /// </summary>
        private void GetAilmentSkill()
        {
            //状態異常スキル
            DataSetDef.SetInitialize(8, false);
            int shibirePower = 0;
            for (int i = 0; i < ud.skills.skills.skill.Count; i++)
            {
                SkillConfig.SkillBase sb = ud.skills.skills.skill[i];
                switch (sb.id)
                {
                    case "H103"://威圧
                        ailment[3].enabled = true;
                        break;
                    case "H104"://麻痺
                        ailment[(int)AILMENT.痺れ].enabled = true;
                        shibirePower += sb.power;
                        // Power adds up over all H104 skills; for example, two H104 skills with
                        // power 1 each reach 2 on the second one, which also turns on the 麻痺 icon.
                        if (shibirePower > 1)
                            ailment[(int)AILMENT.麻痺].enabled = true;
                        break;
                    case "H105"://毒       
                        ailment[1].enabled = true;
                        break;
                    case "H106"://封印
                        ailment[0].enabled = true;
                        break;
                    case "H107"://呪い
                        ailment[2].enabled = true;
                        break;
                    case "H108"://魅了
                        ailment[5].enabled = true;
                        break;
                    case "H109"://病気             
                    case "H110"://混乱
                    case "H111"://詠唱封印
                    case "H112"://火傷
                        ailment[4].enabled = true;
                        break;
                    case "H114":
                        ailment[9].enabled = true;
                        break;
                    case "H115":
                        ailment[8].enabled = true;
                        break;
                }

            }
        }

        /// <summary>
        /// Moves the panel to y = 90, keeping its x and z, as it becomes visible.
        /// </summary>
        public void Show()
        {

            isView = true;
            var pos = unitInfo.GetComponent<RectTransform>().localPosition;
            pos.y = 90;
            unitInfo.SetActive(true);
            unitInfo.GetComponent<RectTransform>().localPosition = pos;
        }

        public void Hide()
        {
            isView = false;
            unitInfo.SetActive(false);
        }

        /// <summary>
        /// Only sets the IsShow flag; the coroutine ends at once, with no animation.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            IsShow = true;
            yield break;
        }
        public override IEnumerator OnClose()
        {
            IsShow = false;
            yield break;
        }
        /// <summary>
        /// 開く前に呼ばれて引数にオブジェクトを渡す
        /// </summary>
        /// <param name="robj"></param>
        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }
        /// <summary>
        /// キー入力の検知。
        /// </summary>
        public override void OnKeyUpdate()
        {
        }
        /// <summary>
        /// 右クリック
        /// </summary>
        public override void OnRightClick()
        {

        }
        /// <summary>
        /// クリック
        /// </summary>
        public override void OnClick()
        {
        }
    }
}
