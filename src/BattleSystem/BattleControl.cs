/*
 * Runs one battle as a coroutine state machine and feeds string tags to the battle view for
 * playback. Start readies the view and the pulsing auto-battle indicator, makes this object modal
 * and starts MainLoop once game data exists. Each frame MainLoop acts on procWaitSwitch: 0 runs
 * the phase in battleProc and fills tagCode, 1 waits for a UI command, 2 passes tagCode to TagExec
 * or the encounter panel, 3 waits until OnCallback sets tagExec, and 4 lets NextProc choose the
 * next phase. Escape and WinSkip redirect the phase from coroutines, and test helpers build random
 * action, versus and cut-in tags.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using CoreSystem.SoundManager;
using DG.Tweening;
using TMPro;
using DataSet;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using UnityEngine.Events;
using static DataSetDef;

namespace BattleSystem
{
    public partial class BattleControl : ControlBase, IModalStartDelay
    {

        /// <summary>
        /// テストビュー
        /// </summary>
        [SerializeField]
        TagTestController testViwe;

        /// <summary>
        /// エフェクトテスト
        /// </summary>
        [SerializeField]
        EffectTestController effectTest;


        /// <summary>
        /// 戦闘ビュークラス
        /// </summary>
        [SerializeField]
        protected BattleView _views;

        /// <summary>
        /// UIハンドラ
        /// </summary>
        [SerializeField]
        BattleUiHandler ui;

        /// <summary>
        /// 計算クラス
        /// </summary>
        [SerializeField]
        BattleCalc calc;

        /// <summary>
        /// 実行クラス
        /// </summary>
        [SerializeField]
        BattleExec exec;

        /// <summary>
        /// 戦闘ビュークラスのGetter
        /// </summary>
        public BattleView battleView => _views;

        /// <summary>
        /// メインパネルコントロール
        /// </summary>
        [SerializeField]
        MainPanelControl main;

        /// <summary>
        /// フィールドパネルコントロール
        /// </summary>
        [SerializeField]
        FieldPanelControl field;

        /// <summary>
        /// エンカウントパネルコントロール
        /// </summary>
        [SerializeField]
        EncountPanelControl encountpanel;

        /// <summary>
        /// 待機ボタン
        /// </summary>
        [SerializeField]
        WaitButtonControl waitButton;

        /// <summary>
        /// 立ち絵コントロール
        /// </summary>
        [SerializeField]
        UnitSpriteControl unitSprite;

        /// <summary>
        /// 戦闘結果表示コントロール
        /// </summary>
        [SerializeField]
        ResultControl result;

        /// <summary>
        /// アシストカットイン表示コントロール
        /// </summary>
        [SerializeField]
        List<AssistCutinControl2> assist;

        /// <summary>
        /// 自動戦闘モードの常時表示オブジェクト
        /// </summary>
        [SerializeField]
        GameObject auto;

        /// <summary>
        /// クリックイベントが走ったかどうか
        /// </summary>
        [HideInInspector]
        public bool clickWait { get; private set; }
        /// <summary>
        /// パネルコントロール、ステータスコントロールのリストを初期化する
        /// </summary>
        public override void ResetControlComponents()
        {
            SetControlComponents();

        }

        public override void SetControlComponents()
        {



        }

        /// <summary>
        /// バトルセレクタ画面に戻る
        /// </summary>
        /// <param name="b"></param>
        public void ReturnSelect(ButtonEventData b)
        {

            // 次のシーン名を指定して読み込む
            SceneManager.LoadScene("BattleSelecter");
        }


        /// <summary>
        /// スタート関数
        /// </summary>
        private void Start()
        {
            // Unity calls Start once before the first frame; the setup below has to be in place
            // before MainLoop begins, because OnOpen reads the tags list and MainLoop drives the
            // view set up here.
            CDebug.Logx(CDEnum.BTL,"<b>BattleControl.Start</b>");

            // The view is initialized before anything else in this control touches it.
            battleView.SetInitialize();

            // OnOpen enumerates tags into the view's cue, so the list is created here even though
            // it starts empty; logs is created alongside it.
            tags = new();
            logs = new();

            // test is printed in MainLoop's start log, so it is cleared here for every scene load.
            test = false;

            // The skip and escape flags start cleared for every scene load; WinSkip and Escape are
            // what set them to true.
            winskip = false;
            escape = false;
            autoSkip = false;

            // DOFade to 0.1 alpha over 2 seconds with linear easing, and SetLoops(-1, Yoyo)
            // repeats that forever, fading out and back, so one full pulse takes 4 seconds.
            auto.GetComponent<Image>().DOFade(0.1f,2).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo); ;
            // The text under the indicator's first child gets the same fade, so the label and the
            // background pulse together.
            auto.transform.GetChild(0).GetComponent<TextMeshProUGUI>().DOFade(0.1f,2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            // The indicator starts hidden; Update turns it on only once the view reports isAuto.
            auto.SetActive(false);
            CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + base.gameObject.name + "]＋＋＋");
            // Registers this game object with the core modal controller before the battle loop can
            // start.
            CoreModalControl.Instance.ActiveModal(gameObject);
            //gamedata がnullだったら、シーンを直接起動されたと判断してコルーチン生成で待機させておく(メインストーリーで戦闘開始した際の不具合対応。)
            if (gamedata.IsNull())
            {
                // With no game data yet, MainStart waits in a coroutine and calls Ignition itself;
                // the return keeps Ignition from also running here.
                StartCoroutine(MainStart());
                return;
            }
            // Game data is already present, so the main loop starts immediately.
            Ignition();
        }
        IEnumerator MainStart()
        {
            // Used when the battle scene is launched before save data exists; it yields on a
            // WaitForSecondsSkipFunc built on the null check of gamedata and only then calls
            // Ignition.
            CDebug.Logx(CDEnum.BTL, "メインループスターター(BattleScene直起動用)");
            yield return new WaitForSecondsSkipFunc(-1, () => gamedata.IsNull());

            Ignition();
        }

        void Ignition()
        {
                // Both Start paths end in this method.
                CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>MainLoop() メインループ起動</b></color>");

                // The null check on mainLoop allows at most one MainLoop coroutine per control,
                // even if Ignition is reached twice.
                if (mainLoop == null) mainLoop = StartCoroutine(MainLoop());
        }
  
        /// <summary>
        /// Handle of the running MainLoop coroutine; it is assigned only in Ignition and is never
        /// reset, which is what blocks a second loop.
        /// </summary>
        private Coroutine mainLoop;

        /// <summary>
        /// ユニットインスタンスを呼び出す
        /// </summary>
        /// <param name="ud"></param>
        public void UnitInstanceView(UnitData ud = null)
        {
            // An omitted or null argument is replaced by a default-constructed UnitData, so the
            // log then shows that type's default property values.
            if (ud.IsNull())
            {
                ud = new();
            }
            // Reflection walks every public property of the runtime type and logs name=value
            // pairs, so properties added to UnitData show up here without changes.
            foreach (var p in ud.GetType().GetProperties())
            {
                CDebug.Logx(CDEnum.BTL, p.Name + "=" + p.GetValue(ud, null));
            }
        }

        /// <summary>
        /// -1:無条件で<see cref="false"/>、0:50%で<see cref="false"/>、1:無条件で<see cref="true"/>を与える
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private bool BoolRandom(int i)
        {
            // Maps the mode to a result: -1 always gives false, 1 always gives true, and every
            // other value is a coin flip.
            switch (i)
            {
                case -1:
                    return false;

                case 1:
                    return true;

                default:
                    // Range(0, 2) on ints excludes the upper bound and returns 0 or 1; 0 gives
                    // true and 1 gives false, so an input such as 0 or 5 gives true half the time.
                    if (UnityEngine.Random.Range(0,2) != 0)
                        return false;
                    else
                        return true;

            }

        }



 

        /// <summary>
        /// ユニットカットイン用のタグ
        /// </summary>
        /// <returns></returns>
        public string UnitCutinTagTest()
        {
            // Fixed unit cut-in with type 0 and no image or voice, used by the action tag test;
            // Encode turns it into the tag string that the view's cue receives.
            CutinCode tag = new()
            {
                divi = 0, unit = 0,type = 0,image= "", voice = "",text = "マキワリダイナマイト！"

            };
            return tag.Encode();
        }

        /// <summary>
        /// グラップカットイン用のタグ
        /// </summary>
        /// <returns></returns>
        public string GrapCutinTagTest()
        {
            // Same shape as the unit cut-in but with type 1 and an image, giving the grap variant
            // of the cut-in tag.
            CutinCode tag = new()
            {
                divi = 0, unit = 0,type = 1, image="mainimage@cg_ye_01.png",voice = "",text = "超必殺戦術スキル攻撃！"

            };
            return tag.Encode();
        }

        /// <summary>
        ///  行動タグのテストをする
        /// </summary>
        /// <param name="mode"></param>
        public void ActionTagTest(int mode)
        {
            // Builds a random tag list and plays it at once through TagExec, so the result goes
            // through the same cue and callback path as a real round.
            TagExec(ActionTagTestExec(mode));
        }

        /// <summary>
        /// 行動タグのテスト
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public List<string> ActionTagTestExec(int mode)
        {
            bool cr = false;
            // Range(0, 5) picks an index from 0 to 4, so range is one of 1, 2, 3, 4 or 6 with
            // equal chance; a range of 5 is never produced.
            List<int> t = new List<int> { 1, 2, 3, 4, 6 };
            int range = t[UnityEngine.Random.Range(0, 5)];
            int display = 0;
            // Empty particle and sound names make TastAttacker and TastDefender fall back to each
            // unit's own effects[0] and effects[1].
            string[] particle = { "", "" };
            string[] sound = { "", "" };

            // No protection and display type 0 are passed, so every defender in the random target
            // set gets a particle.
            return ActionTagTestExec(mode, range, cr, display, particle, sound);
        }


        public List<string> ActionTagTestExec(int mode, int range,bool protect, int displayType , string[] particle, string[] sound)

        {
            // Side 0 makes the attacker the player side; TastDefender flips it to 1 for the
            // defenders.
            int attside = 0;
            int attdiv;
            int defdiv;
            bool isSolo = false;
            bool isCounter = true;
            bool isFF = false;
            // The attacking division is a random index from 0 to divisions.player.Count - 1.
            int ud = UnityEngine.Random.Range(0, divisions.player.Count);
            // Enemy divisions are addressed from index 3 upward in calc.battleDivision, so with
            // three enemy divisions this yields 3, 4 or 5.
            int ue = UnityEngine.Random.Range(3, 3 + divisions.enemy.Count);
           

            // Targets are slots 0 to 5 in the defending division, chosen by GetTargetTest from the
            // range.
            List<int> target = GetTargetTest(range, protect);
            // Protection needs exactly one protected unit plus one protector; any other target
            // count turns it off, so the attacker and defender tags treat the hit as a normal or
            // ranged one.
            if (protect && target.Count != 2)
            {
                protect = false;
            }
            attdiv = ud;
            defdiv = ue;

            CDebug.Logx(CDEnum.BTL, "アクションタグテスト開始");
            List<string> tag = new List<string>();

            // In mode 1 a cut-in tag leads the list; with isSolo fixed to false here, the grap
            // cut-in is the one added.
            if(mode == 1)
            {
                if (isSolo)
                {
                    tag.Add(UnitCutinTagTest());
                }
                else
                {
                    tag.Add(GrapCutinTagTest());
                }
            }

            // The versus panel is built for the attacking side and, in mode 1, flagged as part of
            // a cut-in sequence.
            VersusPanelCode vscode = new()
            {
                side = attside
            };
            if(mode == 1)
                vscode.cutin = true;

            // Each of the two versus entries gets a random job from 0 to 6 and a current HP from 5
            // to 99 against a maximum of 500, with every status at 100.
            for (int i = 0; i < 2; i++)
            {
                VersusPanelCode.VsUnitInfo vsInfo = new()
                {
                    job = UnityEngine.Random.Range(0, 7),
                    hp = new List<int> { UnityEngine.Random.Range(5, 100), 500 },
                    status = new List<int> { 100, 100, 100, 100 },
                    unique = ""
                };
                vscode.units.Add(vsInfo);
            }

            // Tag order is cut-in (mode 1 only), versus panel, attacker tags, then defender tags,
            // and the view plays them in that order.
            tag.Add(vscode.Encode());
            tag.AddRange(TastAttacker(mode, attside, particle[0], sound[0], attdiv, target, isCounter, protect));
            // Defenders use the same target list; nonDeath is true so no defender gets the
            // Recovery life state, and dawn is false so every non-protecting defender takes a hit.
            tag.AddRange(TastDefender(mode, attside, particle[1], sound[1], defdiv, target, isCounter, protect, displayType, isFF, true, false));
      
            return tag;
        }


        /// <summary>
        /// テスト用現ラウンドの情報収集
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        private List<int> GetTargetTest(int range, bool protect)
        {
            // The first entry is always the primary target; the rest depend on range and protect.
            List<int> target = new();


            // Primary slot from 0 to 5.
            int d = UnityEngine.Random.Range(0, 6);
            target.Add(d);


            // Range 1 with protection adds a second, different slot as the protector; the do-while
            // rerolls until it differs, so rolls of 2, 2, 5 give [2, 5].
            if (range == 1 && protect)
            {
                int m;
                do
                {
                    m = UnityEngine.Random.Range(0, 6);
                } while (m == target[0]);

                target.Add(m);

                return target;
            }


            // Slots pair up as 0 and 3, 1 and 4, 2 and 5: range 2 adds the paired slot, range 3
            // the other two of the same group 0-2 or 3-5, range 4 both of those plus the paired
            // slot, and range 6 every other slot. Range 1 without protection matches no case and
            // stays a single target.
            switch (range)
            {
                case 2:
                    if ( d == 0)
                    {
                        target.Add(3);
                    }

                    if ( d == 1)
                    {
                        target.Add(4);

                    }

                    if (d == 2)
                    {
                        target.Add(5);

                    }
                    if (d == 3)
                    {
                        target.Add(0);

                    }

                    if (d == 4)
                    {
                        target.Add(1);

                    }
                    if (d == 5)
                    {
                        target.Add(2);

                    }
                    break;

                case 3:
                    if (d == 0)
                    {
                        target.Add(1);
                        target.Add(2);
                    }
                    if (d == 1)
                    {
                        target.Add(0);
                        target.Add(2);
                    }
                    if (d == 2)
                    {
                        target.Add(0);
                        target.Add(1);
                    }
                    if (d == 3)
                    {
                        target.Add(4);
                        target.Add(5);
                    }
                    if (d == 4)
                    {
                        target.Add(3);
                        target.Add(5);
                    }
                    if (d == 5)
                    {
                        target.Add(3);
                        target.Add(4);
                    }
                    break;

                // Example for range 4: d = 4 gives [4, 3, 5, 1], the other members of group 3-5
                // followed by slot 1, its pair.
                case 4:
                    if (d == 0)
                    {
                        target.Add(1);
                        target.Add(2);
                        target.Add(3);

                    }
                    if (d == 1)
                    {
                        target.Add(0);
                        target.Add(2);
                        target.Add(4);

                    }
                    if (d == 2)
                    {
                        target.Add(0);
                        target.Add(1);
                        target.Add(5);
                    }
                    if (d == 3)
                    {
                        target.Add(4);
                        target.Add(5);
                        target.Add(0);
                    }
                    if (d == 4)
                    {
                        target.Add(3);
                        target.Add(5);
                        target.Add(1);
                    }
                    if (d == 5)
                    {
                        target.Add(3);
                        target.Add(4);
                        target.Add(2);
                    }
                    break;


                case 6:
                    // Range 6 keeps d first and then adds the remaining five slots in ascending
                    // order, so d = 2 gives [2, 0, 1, 3, 4, 5].
                    for (int l = 0; l < 6; l++)
                    {
                        if (l != d)
                        {
                            target.Add(l);
                        }
                    }
                    break;
            }
            return target;
        }
        /// <summary>
        /// Builds three tags for the acting unit in order: the action itself, a unit update and a
        /// division update. It also raises the attacker division's force in calc by 5 to 14, so
        /// repeated tests keep changing that division.
        /// </summary>
        private List<string> TastAttacker(int mode, int side, string particle, string sound, int divi, List<int> target,bool isCounter,bool isProtect, bool nonDeath = false)
        {
            List<string> tag = new();

            #region Action
            ActionCode action = new()
            {
                type = 0
            };
            // Random acting slot 0 to 5; locate is side times 6 plus slot and num is division
            // times 6 plus slot, so division 2 slot 4 on side 0 gives locate 4 and num 16.
            int num = UnityEngine.Random.Range(0, 6);
            action.locate = side * 6 + num;
            action.division = divi;
            action.num = action.division* 6 + num;
            CDebug.Logx(CDEnum.BTL, "divi=" + divi + " / num=" + num);
            // The unit is read from calc.battleDivision rather than from the save lists, so the
            // slot must exist in that division's unit list.
            UnitData unit = calc.battleDivision[divi].unit[num];
            calc.battleDivision[divi].force += UnityEngine.Random.Range(5, 15);
            CDebug.Logx(CDEnum.BTL, "UD=" + unit);
            action.image = unit.unitDatas.image1[0];

            // With counters on, the action shows a hit with a random value from 1 to 9998.
            if (isCounter)
            {
                action.mode = "Hit";
                action.value = UnityEngine.Random.Range(1, 9999).ToString();

            }
            action.target = target;
            // Several targets without protection mark the action as a ranged hit.
            if (!isProtect && target.Count > 1)
            {
                action.range=true;
            }

            // An empty particle or sound argument selects the unit's own effects[0] or effects[1].
            action.particle = particle.IsEmpty() ? unit.unitDatas.effects[0] : particle;
            action.sound = sound.IsEmpty() ? unit.unitDatas.effects[1] : sound;
            action.panels.att = new List<string>();
            action.panels.def = new List<string>();
            action.panels.env = new List<string>();
            // The script holds the unit's unique text, one of its first three attack lines picked
            // at random, and an empty third entry.
            action.script = new List<string> { unit.unique, unit.unitDatas.attack[UnityEngine.Random.Range(0, 3)], "" };
            action.life = "";

            // Life is empty here, so the attacker's HP becomes a random 1 to 99 out of 100; only a
            // Recovery life state would make it 0.
            action.hp = new List<int> { action.life == "Recovery" ? 0 : UnityEngine.Random.Range(1, 100), 100 };
            action.cutin = (mode == 1) ? true : false;

            tag.Add(action.Encode());
            // The unit update shows the attacker at full 100/100 HP with every status at 10 and an
            // empty recovery list.
            UnitUpdateCode Usst = new()
            {
                num = action.num,
                locate = action.locate,
                division = action.division,
                hp = new List<int> { 100, 100 },
                status = new List<int> { 10, 10, 10, 10 },
                 recovery = new List<int>(),
                cutin = (mode == 1) ? true : false
            };

            tag.Add(Usst.Encode());

            // The division update lists the acting slot and, for each slot, HP 100/100 only when
            // CheckUnit reports a unit there; other slots keep a default HP entry.
            DiviUpdateCode Dsst = new()
            {
                division = Usst.division
            };
            Dsst.locate.Add(num);
            for (int i = 0; i < calc.battleDivision[divi].unit.Count; i++)
            {
                DiviUpdateCode.HP hp = new();
                if (calc.battleDivision[divi].CheckUnit(i))
                {
                    hp.loc = i;
                    hp.now = 100;
                    hp.max = 100;
                }
                Dsst.hp[i] = hp;
            }
            // Division status is the sum of pow, def, spd and wis over every unit in the
            // division's unit list.
            Dsst.status = new List<int> {calc.battleDivision[divi].unit.Sum(a => a.status.pow),
                                         calc.battleDivision[divi].unit.Sum(a => a.status.def),
                                         calc.battleDivision[divi].unit.Sum(a => a.status.spd),
                                         calc.battleDivision[divi].unit.Sum(a => a.status.wis)};

            Dsst.cutin = (mode == 1) ? true : false;
            tag.Add(Dsst.Encode());
            #endregion
            return tag;
        }

        /// <summary>
        /// Builds an action tag for each target, a unit update for each non-protecting target, and
        /// one closing division update for the defending division. It also adds 0 to 4 force to
        /// that division for each target.
        /// </summary>
        private List<string> TastDefender(int mode, int side, string particle, string sound, int divi, List<int> target, bool isCounter, bool isProtect, int displayType, bool ff, bool nonDeath, bool dawn)
        {
            // Six per-slot records: _life keeps each slot's life state and _hp its new HP, with -1
            // meaning the slot was not hit; the division update reads both.
            List<string> _life = new List<string>(DataSetDef.SetInitialize<string>(6, ""));
            List<int> _hp = new List<int>(DataSetDef.SetInitialize<int>(6, -1));
            List<string> loc = new();
            List<int> locss = new();
            #region Defender
            // Defenders belong to the opposite side from the attacker: 0 becomes 1 and any other
            // value becomes 0.
            side = (side == 0) ? 1 : 0;

            for (int t = 0; t < target.Count; t++)
            {

                ActionCode skill = new ActionCode
                {
                    type = 1
                };
                int t2= target[t];

                // Position and global index use the attacker's formula, so side 1 slot 2 in
                // division 4 gives locate 8 and num 26.
                skill.locate = side * 6 + t2;
                skill.division = divi;

                skill.num = skill.division * 6 + t2;
                locss.Add(t2);
                UnitData unit = calc.battleDivision[divi].unit[t2];
                skill.image = unit.unitDatas.image1[0];
            

                // With protection, the second target is the protector: it only gets the protect
                // flag, with no hit, HP or unit update.
                if (isProtect && target.Count == 2 && t == 1)
                {
                    skill.protect = true;

                }
                else
                {
                    // nonDeath forces an empty life state; otherwise Range(0, 12) == 1 gives
                    // Recovery with a 1 in 12 chance. The value is stored both in the tag and in
                    // _life.
                    _life[t2] = skill.life = new List<string> { "", "Recovery" }[nonDeath ? 0 : UnityEngine.Random.Range(0, 12) == 1 ? 1 : 0];
                    if (!isProtect && target.Count > 1)
                    {
                        skill.range = true;
                    }
                        // Under dawn, a defender shows a normal state with a 1 in 3 chance
                        // (Range(0, 3) == 0) instead of a hit with a value from 1 to 9998.
                        if (dawn && UnityEngine.Random.Range(0, 3) == 0)
                        {
                            skill.mode = "normal";
                        }
                        else
                        {
                            skill.mode = "Hit";
                            skill.value = UnityEngine.Random.Range(1, 9999).ToString();
                        }

                        skill.target = new ();
                        // Display type 0 gives every defender a particle, 1 gives it only to the
                        // first target, and any other value gives it only to the first target with
                        // typeExplosion set.
                        if (displayType == 0)
                        {
                            skill.particle = particle.IsEmpty() ? unit.unitDatas.effects[0] : particle;
                        }
                        else if (displayType == 1)
                        {
                            if (t == 0)
                            {
                                skill.particle = particle.IsEmpty() ? unit.unitDatas.effects[0] : particle;
                            }
                        }
                        else
                        {
                            if (t == 0)
                            {
                                skill.particle = particle.IsEmpty() ? unit.unitDatas.effects[0] : particle;
                                skill.typeExplosion = true;
                            }

                        }
                        skill.sound = sound.IsEmpty() ? unit.unitDatas.effects[1] : sound;
                        skill.panels.att = new List<string>();
                        skill.panels.def = new List<string>();
                        skill.panels.env = new List<string>();
                        // A Recovery defender drops to 0 HP and the others get 1 to 99 out of 100;
                        // the value is also written to _hp for the division update.
                        skill.hp = new List<int> { skill.life == "Recovery" ? 0 : UnityEngine.Random.Range(1, 100), 100 };
                        _hp[t2] = skill.hp[0];

                }
                // Force grows for every target, protector included.
                calc.battleDivision[divi].force += UnityEngine.Random.Range(0, 5);
                skill.cutin = (mode == 1) ? true : false;
                skill.friendlyFire = ff;
                skill.dawn = dawn;
                loc.Add(skill.Encode());

                // Protectors send no unit update; the others report their new HP, four random
                // statuses from 1 to 99, and a full 100/100 recovery when their life state is
                // Recovery.
                if (!skill.protect)
                {

                    #region SideTag

                    UnitUpdateCode Usst2 = new()
                    {
                        num = skill.num,
                        locate = skill.locate,
                        division = skill.division,
                        hp = skill.hp,
                        status = new List<int> { UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100), UnityEngine.Random.Range(1, 100) },
                        cutin = (mode == 1) ? true : false
                    };
                    if (skill.life == "Recovery") Usst2.recovery = new List<int> { 100, 100 };
                    loc.Add(Usst2.Encode());
                    #endregion
                }
            }
            DiviUpdateCode Dsst = new();
            Dsst.division = divi;
            Dsst.locate = locss;
            Dsst.cutin = (mode == 1) ? true : false;
            // For each occupied slot the division update holds max 100 and either the new HP from
            // _hp or 100 when the slot was not hit; Recovery slots also get a separate 100/100
            // recovery entry, and each status total grows by a random 1 to 99 per occupied slot.
            for (int i = 0; i < calc.battleDivision[divi].unit.Count; i++)
            {
                DiviUpdateCode.HP hp = new();
                if (calc.battleDivision[divi].CheckUnit(i))
                {
                    hp.loc = i;
                    hp.max = 100;
                    if (_life[i] == "Recovery")
                    {
                        DiviUpdateCode.HP hpr= new();
                        hpr.loc = i;
                        hpr.now = 100;
                        hpr.max = 100;
                        Dsst.recovery.Add(hpr);
                    }

                    if (_hp[i] < 0) { hp.now = 100; }
                    else { hp.now = _hp[i]; }
                    Dsst.status[0] += UnityEngine.Random.Range(1, 100);
                    Dsst.status[1] += UnityEngine.Random.Range(1, 100);
                    Dsst.status[2] += UnityEngine.Random.Range(1, 100);
                    Dsst.status[3] += UnityEngine.Random.Range(1, 100);

                }
                Dsst.hp[i] = hp;
            }
           // The division update is added last, after every per-target tag.
           loc.Add(Dsst.Encode());
            #endregion
            return loc;
        }


        /// <summary>
        /// アシストカットイン用のタグ
        /// </summary>
        /// <returns></returns>
        private List<string> AssistCutinTagTest()
        {
            // Builds one assist cut-in tag per side, player side first, then enemy side.
            List<string> list = new();
            List<bool> isCutin = new List<bool>{true,true};
            // Entry j holds the division count for side j, taken from the player and enemy lists
            // of the save.
            List<int> divCounts = new() { players.Count, enemys.Count };
            List<AssistCutinCode> aInfo = new();
            for (int j = 0; j < 2; j++)
            {
                if (isCutin[j])
                {
                    aInfo.Add(new AssistCutinCode());
                    aInfo[j].side = j;
                    for (int i = 0; i < divCounts[j]; i++)
                    {
                        // Each division on the side adds a random unit slot from 0 to 5 to the
                        // tag.
                        aInfo[j].unit.Add(UnityEngine.Random.Range(0, 6));
                        // Image and text come from the last division of the side (enemy divisions
                        // start at 3) and from the unit whose index is the number of entries added
                        // so far minus one, which is i; with two enemy divisions that is
                        // calc.battleDivision[4].unit[0] and then unit[1].
                        aInfo[j].image.Add(calc.battleDivision[(j * 3) + (divCounts[j] - 1)].unit[aInfo[j].unit.Count - 1].unitDatas.image1[0]);
                        aInfo[j].voice.Add("");
                        aInfo[j].text.Add(calc.battleDivision[(j * 3) + (divCounts[j] - 1)].unit[aInfo[j].unit.Count - 1].unitDatas.assist[0].name);
                    }
                    // Each side's code is encoded once, after all its entries are filled.
                    list.Add(aInfo[j].Encode());
                }

            }

            return list;
        }
        /// <summary>
        /// カットインタグを作る
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="talk"></param>
        /// <returns></returns>
        public string CreateCutinTag(int  side, string image, string text , string voice, int type, List<int> U, bool cr = false)
        {
            // U is indexed by side to get the unit number for the cut-in.
            CutinCode cutin = new()
            {
                unit = U[side],
                type = type,
                image = image,
                voice = voice,
                text = text,

            };

            return cutin.Encode();
        }

        /// <summary>
        /// カットインタグを作る
        /// </summary>
        /// <param name="unit"></param>
        /// <param name="talk"></param>
        /// <returns></returns>
        public string CreateCutinTag(CutinCode cin)
        {
            // Encodes a cut-in code that the caller has already filled in.
            return cin.Encode();
        }
        /// <summary>
        /// アクションタグを作る
        /// </summary>
        /// <param name="divi"></param>
        /// <param name="unit"></param>
        /// <param name="valueType"></param>
        /// <param name="value"></param>
        /// <param name="target"></param>
        /// <param name="particle"></param>
        /// <param name="idle"></param>
        /// <returns></returns>
        public string CreateActionTag(int type, int side, string id, int unit, int valueMode, List<string> value, List<int> target, int multi = 0, string particle = null,
            string idle = "通常", List<string> panelAtt = null, List<string> panelDef = null, List<string> panelEnv = null, List<string> script = null, string life = null, List<int> drop = null, bool cutin=false ,bool isSolo = false, bool motion = true)
        {


            return null;
        }

        /// <summary>
        /// アクションタグを作る
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
        public string CreateActionTag(ActionCode act)
        {
            // Encodes an action code that the caller has already filled in.
            return act.Encode();
        }
        public void TagExec(List<string> tags)
        {
            // Plays a tag list through the view and reports completion through OnCallback.
            CDebug.Logx(CDEnum.BTL, "<color=red><b>　->TagExec() tags.Count=" + tags.Count + "</b></color>");
            // tagExec is cleared before queuing so that MainLoop's state 3 waits for this run's
            // callback and not for one from an earlier run.
            tagExec = false;
            // Drops whatever the cue still held, so only this list plays.
            battleView.ResetCue();
            foreach (var tg in tags)
            { 
                // Each string is handed to the view one by one, so the caller may clear its own
                // list afterwards, as MainLoop does with tagCode.
                battleView.AddCue(tg);
            }
            CDebug.Logx(CDEnum.BTL, "---タグ実行開始("+ tagExec +")---");
            // The lambda reads calc.unLockFlag when the cue finishes, not when it starts, so a
            // change made during playback decides whether input is unlocked.
            battleView.ExecCue(()=>OnCallback(calc.unLockFlag));
        }

        public override IEnumerator OnClose()
        {
            // Only clears IsShow, so the next OnOpen takes the first-open branch and replays tags.
            IsShow = false;
            yield break;
        }

        /// <summary>
        /// Set by OnCallback or OnFirstCallback when the cue finishes, and cleared by TagExec and
        /// by MainLoop at state 3.
        /// </summary>
        [HideInInspector]
        public bool tagExec;
        [HideInInspector]
        public bool tacticsShow;
        [HideInInspector]
        public bool stageStatus;
        /// <summary>
        /// Tags built by the current phase; MainLoop sends them at state 2 and clears the list
        /// right after.
        /// </summary>
        [SerializeField]
        private List<string> tagCode;

        /// <summary>
        /// エンカウントかどうか
        /// </summary>
        [HideInInspector]
        public bool isEncount;
        public override IEnumerator OnOpen()
        {
            // On a repeat open it only runs the first-open callback; on the first open it marks
            // the control as shown and plays the tags list with OnFirstCallback as the completion
            // callback.
            CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>　->OnOpen(isShow:" + IsShow + ") tagCode.Count=" + tags.Count + "</b></color>");
      
            if (IsShow)
            {
                OnFirstCallback(calc.unLockFlag);
            }
            else
            {

                IsShow = true;

                battleView.ResetCue();
                foreach (var tg in tags)
                {
                    battleView.AddCue(tg);
                }

                CDebug.Logx(CDEnum.BTL, "unLockFlag="+calc.unLockFlag);
                battleView.ExecCue(() => OnFirstCallback(calc.unLockFlag));
            }
            // Input is unlocked in both branches right away, while the cue may still be playing.
            OnUnlockInput();
            yield break;
        }

        public void InputLock()
        {
            // Public entry for locking input through the base class.
            OnlockInput();
        }
        public void OnCallback(bool b)
        {
            // Completion callback passed to the view by TagExec.
            CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>タグ実行コールバック(" + b + ")</b></color>");
            //ここで入力解放
            if (b)
            {
                OnUnlockInput();
            }

            tagExec = true;
            return;
        }

        public void OnFirstCallback(bool b)
        {
            // Completion callback for the first open.
            CDebug.Logx(CDEnum.BTL, "<color=#dc143c><b>初回タグ実行コールバック(m_ViewBase.openEnd：" + battleView.openEnd + "/"+ b + ") </b></color>");
            //ここで入力解放
            if (b)
            {
                OnUnlockInputFirst();
            }
          
            // Takes effect once: the first call with openEnd false sets it and signals completion,
            // and later calls only handle the input unlock.
            if (!battleView.openEnd)
            {
                battleView.openEnd = true;
                tagExec = true;
            }
        }


        #region テストメソッド




        /// <summary>
        /// テスト用の自軍師団リストを作る。
        /// </summary>
        private void CreatePlayerTest()
        {


            // Replaces the player division list with three test divisions of six slots each.
            divisions.player = new List<DivisionData>();

            for (int i = 0; i < 3; i++)
            {
                // Each division gets dominion 0, its loop index and a name with a random number
                // from 1 to 999.
                DivisionData div = new()
                {
                    force = 0,
                    leader = 0,
                    dominion = 0,
                    index = i,
                    unique = string.Format("第{0}機械化歩兵師団", UnityEngine.Random.Range(1, 1000)),
                };


                for (int j = 0; j < 6; j++)
                {
                    TitleDataSet t1, t2;
                    // Rerolls until a title has medal[0] other than 99 and pos 0 or 1, so
                    // titleDataSet needs at least one such entry.
                    do
                    {
                        t1 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
                    }
                    while (t1.medal[0] == 99 || (t1.pos != 0 && t1.pos != 1));
                    // The second title follows the same rule but with pos 0 or 2.
                    do
                    {
                        t2 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
                    }
                    while (t2.medal[0] == 99 || (t2.pos != 0 && t2.pos != 2));


                    // Titles are written onto the saved player unit at index i*6+j, so division 2
                    // slot 3 is unit 15, and the slot stores that index.
                    unitdata.player[i * 6 + j].titles[0].name = t1.name;
                    unitdata.player[i * 6 + j].titles[1].name = t2.name;
                    div.divs[j] = i * 6 + j;

                }
                divisions.player.Add(div); 
            }
            foreach (DivisionData d in divisions.player)
            {
                // Logs each division's members through its unit list.
                CDebug.Logx(CDEnum.BTL, "自軍師団構成員：" + string.Join("/", d.unit.ConvertAll(a => a.unique).ToArray()));
            }
        }

        /// <summary>
        /// テスト用の敵軍師団リストを作る。
        /// </summary>
        private void CreateEnemyTest()
        {
            // Appends 18 enemy units built from unitDataSet entries 18 to 35, passing 0 to 17 as
            // the second argument.
            for (int i = 0; i < 18; i++)
            {
                unitdata.enemy.Add(new UnitData(unitDataSet[i+18], i));
            }
            // The enemy divisions then follow the player test's title rules and index layout, with
            // dominion 1.
            divisions.enemy = new List<DivisionData>();

            for (int i = 0; i < 3; i++)
            {
                DivisionData div = new()
                {
                    force = 0,
                    leader = 0,
                    dominion = 1,
                    index = i,
                    unique = string.Format("第{0}攻殻機動師団", UnityEngine.Random.Range(1, 1000)),
                };


                for (int j = 0; j < 6; j++)
                {
                    TitleDataSet t1, t2;
                    do
                    {
                        t1 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
                    }
                    while (t1.medal[0] == 99 || (t1.pos != 0 && t1.pos != 1));
                    do
                    {
                        t2 = UserDataSet.titleDataSet[UnityEngine.Random.Range(0, UserDataSet.titleDataSet.Count)];
                    }
                    while (t2.medal[0] == 99 || (t2.pos != 0 && t2.pos != 2));


                    unitdata.enemy[i * 6 + j].titles[0].name = t1.name;
                    unitdata.enemy[i * 6 + j].titles[1].name = t2.name;
                    div.divs[j] = i * 6 + j;

                }
                divisions.enemy.Add(div);
            }
            foreach (DivisionData d in divisions.enemy)
            {
                CDebug.Logx(CDEnum.BTL, "敵軍師団構成員：" + string.Join("/", d.unit.ConvertAll(a => a.unique).ToArray()));
            }
        }

        /// <summary>
        /// 師団作成
        /// </summary>
        /// <param name="legion"></param>
        private void CreateDivisionDataTest(List<int> legion)
        {

            // side stays 0 when every legion entry is negative.
            int side  = 0;

            // Only chooses a log message from the dominion of the first legion entry.
            if (UserDataSet.enemyDivisions[legion[0]].dominion > 0)
            {
                CDebug.Logx(CDEnum.BTL, "自軍師団作成：");
            } else
            {

                CDebug.Logx(CDEnum.BTL, "敵師団データセット数 = " +UserDataSet.enemyDivisions.Count);
                CDebug.Logx(CDEnum.BTL, "敵師団所属勢力["+ legion[0] + "] = " + UserDataSet.enemyDivisions[legion[0]].dominion);
            }



            // The first legion entry's dominion decides which side's list is cleared: 0 clears the
            // player divisions, any other value the enemy ones.
            if (UserDataSet.enemyDivisions[legion[0]].dominion == 0)
            {
                divisions.player.Clear();
            }
            else
            {
                divisions.enemy.Clear();
            }

            for (int i = 0; i < legion.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, "legion["+ i + "]=" + legion[i]);
                // Negative legion entries are skipped.
                if (legion[i] >= 0)
                {
                    DivisionData div = new();
                    DivisionDataSet d = UserDataSet.enemyDivisions[legion[i]];
                    CDebug.Logx(CDEnum.BTL, "アシスト使用:"+d.useAssist);
                    div.force = d.force;
                    div.leader = d.leader;
                    // side ends up as the dominion of the last division copied, and that alone
                    // decides how units are assigned below.
                    side = div.dominion = d.dominion;
                    div.index = d.index;
                    div.unique = d.unique;

                    // Each division goes to the player list for dominion 0 and to the enemy list
                    // otherwise.
                    if (d.dominion == 0)
                    {
                        divisions.player.Add(div);
                    }
                    else
                    {
                        divisions.enemy.Add(div);
                    }
                }
            }
            // Player divisions take units from the saved player units by id; enemy divisions get
            // theirs from divisions.CreateEnemyUnits.
            if (side == 0)
            {
                SetUnit(divisions.player, legion);
                


            }
            else
            {
                divisions.CreateEnemyUnits(divisions.enemy);
            }
        }

        /// <summary>
        /// 師団にユニットを割り当てる
        /// </summary>
        /// <param name="div"></param>
        /// <param name="legon"></param>
        private void SetUnit(List<DivisionData> div , List<int> legon)
        {
           
            // div[i] is matched with legon[i], so both lists are walked in step.
            for (int i = 0; i < div.Count; i++)
            {
                // Division indexes are renumbered 0, 1, 2 in list order.
                div[i].index = i;
                CDebug.Logx(CDEnum.BTL, $"div[{i}].dominion={div[i].dominion}");
                for (int k = 0; k < div[i].divs.Count; k++)
                {
                    // Slots whose data-set id is empty keep their current value.
                    if (!UserDataSet.enemyDivisions[legon[i]].divs[k].id.IsEmpty())
                    {
                        // Looks up the saved player unit with the same id and stores its position
                        // in unitdata.player as the slot value.
                        UnitData ud = unitdata.player.Find(a => a.id == UserDataSet.enemyDivisions[legon[i]].divs[k].id);
                        UnityEngine.Debug.Log(unitdata.player);
                        div[i].divs[k] = unitdata.player.FindIndex(a => a.id == ud.id);
                        // Logs the unit now found through the slot, which confirms the stored
                        // index.
                        CDebug.Logx(CDEnum.BTL, i.ToString("00") + "師団 [" + div[i].unit[k].id + "](" + div[i].unit[k].unitDatas.id + ")" + "SetUnit.end = " + div[i].unit[k].id + " /Division No=" + div[i].unit[k].division + " /Location=" + div[i].unit[k].location + " [" + div[i].unit[k].unique + "]");
                    }
                }
            }
        }

        /// <summary>
        /// タグを1ラウンド分作る テスト
        /// </summary>
        /// <returns></returns>
        private List<string> TestRoundRoutine(int mode, int range, bool protect, int displayType, string[] particle, string[] sound)
        {
            // Wraps one test action between the plain tag strings modal, lastAttack and restore.
            List<string> tag = new List<string>();
            tag.Add("modal");
            tag.AddRange(ActionTagTestExec(mode, range,  protect,  displayType,  particle,  sound));
            tag.Add("lastAttack");
            tag.Add("restore");
            return tag;
        }
        #endregion

        public override void OnKeyUpdate()
        {
            // Keyboard updates do nothing while this control is active.
            return;
        }

        public override void OnRightClick()
        {
            // Right clicks do nothing while this control is active.
            return;
        }

        public override void OnClick()
        {
            // A click only matters while auto mode is on and a round is being fought; it then
            // turns auto mode off.
            CDebug.Logx(CDEnum.BTL, "BattleControl.OnClick()");
            if (battleView.isAuto && isBattling)
            {
                // autoImage is cleared together with the view flag, so Update sees them agreeing
                // and does not toggle the indicator again.
                autoImage = false;
                _views.isAuto = false;
                auto.SetActive(false);
                CDebug.Logx(CDEnum.BTL, "自動戦闘キャンセル");
            }
        }

        private List<string> BattleLogs()
        {
            return new();
        }
        private List<string> BattleTags()
        {
            return new();
        }

        public void OnNext()
        {
            // Forwards a next request to the view's WaitReleaser.
            battleView.WaitReleaser();
        }



        #region フィールド変数群

        /// <summary>
        /// Played into the view's cue by OnOpen.
        /// </summary>
        private List<string> tags;
        private List<string> logs;
        private bool test;

        /// <summary>
        /// Loaded from gamedata.selecter in MainLoop; it decides whether the scene returns to
        /// BattleSelecter at the end.
        /// </summary>
        private bool selector;
        /// <summary>
        /// winskip and escape record which shortcut ended the battle.
        /// </summary>
        private bool winskip;
        private bool escape;
        /// <summary>
        /// 自動戦闘中かどうか
        /// </summary>
        [HideInInspector]
        public bool autoSkip;

        /// <summary>
        /// 最大レギオン数
        /// </summary>
        [HideInInspector]
        public List<int> legionScope = new(DataSetDef.SetInitialize<int>(2, 0));

        /// <summary>
        /// 現在のラウンドの戦闘行動を行っているかどうか
        /// </summary>
        [HideInInspector]
        public bool isBattling;

        /// <summary>
        /// 自動戦闘中に常時表示する表示オブジェクト
        /// </summary>
        private bool autoImage;

        /// <summary>
        /// コマンドメニューを開いているかどうか
        /// </summary>
        [HideInInspector]
        public bool isInputMenu;

        /// <summary>
        /// 初回攻撃かどうか
        /// </summary>
        [HideInInspector]
        public bool firstAttack;

        /// <summary>
        /// 先制チェック
        /// </summary>
        [HideInInspector]
        public bool isDawn;

        /// <summary>
        /// プレイヤーが入力を受けつけているかどうか
        /// </summary>
        [HideInInspector]
        public bool isInput;

        /// <summary>
        /// プレイヤーフェイズにおけるユーザー入力待機値
        /// </summary>
        [HideInInspector]
        public int procWaitSwitch;

        /// <summary>
        /// 戦闘行動の状態
        /// </summary>
        [HideInInspector]
        public enum BattleProc
        {
            /// <summary>
            /// The numbers only give each phase an id; NextProc's switch sets the order, which is
            /// why 継続前陣営戦術 (1115) runs between 継続前戦術 and 継続効果計算. Values from 10000 up are the
            /// effect test phases.
            /// </summary>
            初期設定 = 1000,
            アシスト = 1010,
            開幕効果計算 = 1020,
            開幕効果処理 = 1030,
            スタンバイ = 1040,
            戦闘前会話 = 1050,
            コマンド入力 = 1060,
            戦闘前処理 = 1070,
            ラウンド戦闘 = 1080,
            陣営戦術 = 1090,
            継続前戦術 = 1100,
            継続前陣営戦術 = 1115,
            継続効果計算 = 1110,
            継続効果処理 = 1120,
            ラウンド終了判定 = 1130,
            報酬効果処理 = 1140,
            戦闘勝敗判定 = 1150,
            戦闘後会話 = 1160,
            戦闘結果表示 = 1170,
            エフェクトテスト = 10000,
            テスト終了 = 10100,
            テスト入力 = 10200,
        }
        /// <summary>
        /// Current phase; MainLoop runs it at procWaitSwitch 0, NextProc replaces it at 4, and
        /// Escape and WinSkip set it directly.
        /// </summary>
        [HideInInspector]
        public BattleProc battleProc;


        /// <summary>
        /// タグ実行があるかどうか
        /// </summary>
        bool tagThrough;
        /// <summary>
        /// 次のスクリプトを実行するか
        /// </summary>
        [HideInInspector]
        public bool procScript;
        /// <summary>
        /// 次のラウンドに行くかどうか
        /// </summary>
        [HideInInspector]
        public bool procNextRound;

        /// <summary>
        /// フェイズの開幕に行われる処理のループカウントです。行動フェイズ開始時に都度行われる。
        /// </summary>
        [HideInInspector]
        public int procPhaseLoopCount;

        /// <summary>
        /// 戦闘ラウンドの最中かどうか
        /// </summary>
        public bool roundBattling;

        int _round;

        /// <summary>
        /// Count of follow-up tactics passes in the current chain; ラウンド戦闘 and 継続前戦術 reset it to 0,
        /// and each 陣営戦術 or 継続前陣営戦術 pass raises it by one.
        /// </summary>
        int tacCount;
        /// <summary>
        /// Set by 継続前戦術 once its scan reached the last division without tags, which lets NextProc
        /// leave that phase.
        /// </summary>
        bool tacticsLoop;

        /// <summary>
        /// デバック用
        /// </summary>
        private float loop_time;
        /// <summary>
        /// Timestamp for the compute-to-execute and execute-to-finish times written to the log.
        /// </summary>
        private float local_time;

        /// <summary>
        /// Holds battleView.isClick from before the pre-battle talk so コマンド入力 can put it back.
        /// </summary>
        bool skipBakUp;

        /// <summary>
        /// Names of the phases run since the last state 4; it is cleared there, and a ラウンド戦闘＆戦術
        /// entry switches on the extra timing logs.
        /// </summary>
        private List<string> root = new();


        /// <summary>
        /// One color for each procWaitSwitch value 0 to 4, indexed directly by it in the logs.
        /// </summary>
        List<string> debugColorsProc = new List<string> { "#008b8b", "#008080", "#2f4f4f", "#006400", "#2e8b57" };
        #endregion

        #region プロパティ
        /// <summary>
        /// These read through UserDataSet on every access, so they follow the current save instead
        /// of a copy taken at startup.
        /// </summary>
        private LDUnitDataSet unitDataSet => UserDataSet.unitDataSet;
        private UnitDataControl unitdata => UserDataSet.Save.unitData;
        private DivisionDataControl divisions => UserDataSet.Save.divisions;
        private GameData gamedata => UserDataSet.Save.gameData;
        private int round => gamedata.battleCount;
        private List<DivisionData> players => UserDataSet.Save.divisions.player;
        private List<DivisionData> enemys => UserDataSet.Save.divisions.enemy;
        #endregion

        #region メソッド



        /// <summary>
        /// イベント演出のスクリプトが流せる部隊を作る
        /// </summary>
        private int SetEventScript()
        {
            // Scans from index 3, where enemy divisions begin, for the first enabled division with
            // a script (script > -1); when none has one, 3 is returned.
            for (int i = 3; i < calc.battleDivision.Count; i++)
            {
                if (calc.battleDivision[i].ENABLE && calc.battleDivision[i].enemyDivision.script > -1)
                {
                    return i;
                }
            }
            return 3;
        }
        /// <summary>
        /// モーダル化したフィールドを開始するループ
        /// </summary>
        /// <returns></returns>
        private IEnumerator MainLoop()
        {
            // arrayP and arrayE refer to the lists stored in the battle data, so RemoveAll drops
            // the -1 placeholders from the saved data itself.
            List<int> arrayP = gamedata.battleData.player;
            List<int> arrayE = gamedata.battleData.enemy;

            arrayP.RemoveAll(a => a == -1);
            arrayE.RemoveAll(a => a == -1);

            // legionScope holds the smaller and larger legion counts, so player [2, 5, -1] and
            // enemy [7, -1, -1] give [1, 2]; the larger count sets how often the opening and
            // continuing effect phases and the tactics chains repeat.
            legionScope[0]=Math.Min(arrayP.Count, arrayE.Count);
            legionScope[1] = Math.Max(arrayP.Count, arrayE.Count);

            // Starting unlocked means the first tag callbacks release input.
            calc.unLockFlag = true;

            //戦闘終了ループから抜けるためのフラグ
            bool loopEndFlg = false;




            if (!selector && gamedata.battleData.player[0] == -1)
            {
                CDebug.Logx(CDEnum.BTL, "直起動のため強制メインバトル");
                gamedata.battleData.mode = true;
            }

            // Main mode sets 5 battle rounds and encounter mode 3.
            if (gamedata.battleData.mode)
            {
                gamedata.battleRound = 5;
            }
            else
            {
                gamedata.battleRound = 3;
            }
            // command keeps the player's last choice and is passed to CheckResult in 戦闘勝敗判定.
            DataSetDef.ENUM_RESULT command = DataSetDef.ENUM_RESULT.戦闘中;

            // The event division defaults to 3 until SetEventScript picks one in 初期設定.
            int battleEventDivison = 3;

            // selector is taken from game data here and later decides which scene to load.
            selector = gamedata.selecter;
            
            battleProc = BattleProc.初期設定;
            CDebug.Logx(CDEnum.BTL, "<color=green><b>+++メインループ開始(waitEndFlag:" + tagExec + ")+++</b></color>");
            CDebug.Logx(CDEnum.BTL, $"テスト＝{test} セレクタ＝{gamedata.selecter}");
            if (selector)
            {
                CDebug.Logx(CDEnum.BTL, "■セレクタ起動による戦闘データ設定");
                CDebug.Logx(CDEnum.BTL, $"時刻＝{gamedata.GetTimeS}　曜日＝{gamedata.GetWeekS}　ラウンド＝{gamedata.battleRound}");
                CDebug.Logx(CDEnum.BTL, $"難度Ⅰ＝{gamedata.difficulty} 難度Ⅱ＝{gamedata.difficulty2}");
                CDebug.Logx(CDEnum.BTL, $"背景設定番号：{gamedata.battleData.battleField}");
                CDebug.Logx(CDEnum.BTL, "戦場データ：" + gamedata.battleData.baseName);

                CDebug.Logx(CDEnum.BTL, "勝敗結果：" + gamedata.battleData.result + " / モード：" + (gamedata.battleData.mode ? "メイン" : "エンカウント"));
                CDebug.Logx(CDEnum.BTL, "自軍レギオン：" + String.Join("/", gamedata.battleData.player.ConvertAll(a => a.ToString()).ToArray()));
                CDebug.Logx(CDEnum.BTL, "敵軍レギオン：" + String.Join("/", gamedata.battleData.enemy.ConvertAll(a => a.ToString()).ToArray()));
                CDebug.Logx(CDEnum.BTL, $"最小レギオン数：{legionScope[0]}　最大レギオン数：{legionScope[1]}");
            }



            
            if (!selector && gamedata.battleData.player[0] == -1)
            {
                gamedata.battleData.enemy = new() { 0 };
                gamedata.battleData.player = new() { 0 };
                gamedata.battleData.battleField = 13;
                CreateDivisionDataTest(new() { 10 });
                CreateDivisionDataTest(new() { 16 });
                legionScope[0] = 1;
                legionScope[1] = 1;
                gamedata.battleData.mode = true;
                CDebug.Logx(CDEnum.BTL, "■直起動による戦闘データ設定");
                CDebug.Logx(CDEnum.BTL, $"時刻＝{gamedata.GetTimeS}　曜日＝{gamedata.GetWeekS}　ラウンド＝{gamedata.battleRound}");
                CDebug.Logx(CDEnum.BTL, $"難度Ⅰ＝{gamedata.difficulty} 難度Ⅱ＝{gamedata.difficulty2}");
                CDebug.Logx(CDEnum.BTL, $"背景設定番号：{gamedata.battleData.battleField}");
                CDebug.Logx(CDEnum.BTL, "戦場データ：" + gamedata.battleData.baseName);

                CDebug.Logx(CDEnum.BTL, "勝敗結果：" + gamedata.battleData.result + " / モード：" + (gamedata.battleData.mode ? "メイン" : "エンカウント"));
                CDebug.Logx(CDEnum.BTL, "自軍レギオン：" + String.Join("/", gamedata.battleData.player.ConvertAll(a => a.ToString()).ToArray()));
                CDebug.Logx(CDEnum.BTL, "敵軍レギオン：" + String.Join("/", gamedata.battleData.enemy.ConvertAll(a => a.ToString()).ToArray()));
                CDebug.Logx(CDEnum.BTL, $"最小レギオン数：{legionScope[0]}　最大レギオン数：{legionScope[1]}");

            }

            CDebug.Logx(CDEnum.BTL, "gamedata.battleData.player=" + String.Join("/", gamedata.battleData.player.ConvertAll(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.BTL, "gamedata.battleData.enemy =" + String.Join("/", gamedata.battleData.enemy.ConvertAll(a => a.ToString()).ToArray()));


            ViewDivision();

            // Holds the loop on a wait built from calc.battleStartFlg and IsShow before the first
            // phase.
            yield return new WaitForSecondsSkipFunc(-1, () => !calc.battleStartFlg || !IsShow);


            // Each pass handles one procWaitSwitch state and then yields a frame, so a phase and
            // its tag playback span several frames.
            while (true)
            {
                //切り替え値ゼロの場合戦闘コードのタグを実行して切り替え
                if (procWaitSwitch == 0)
                {
                    // State 0 runs the current phase and decides the next state.
                    CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch] + ">[procWaitSwitch:0]</color> <color=blue>メイン処理:" + battleProc + "</color>");

                    // Buttons and division icons are turned off before every phase; コマンド入力 turns
                    // them back on for manual input.
                    ui.ButtonsFullSwitch(false);
                    field.AllDiviIconSwitch(false);
                    // Menu entry 4 stays hidden above difficulty 1 unless debug switch 2 is on,
                    // and entry 2 is hidden when gamedata.atheist is set; both are reapplied
                    // before every phase.
                    if (_userData.gameData.difficulty>1 && !CoreSystem.GameDatas.debugSwitch[2]) ui.MENUs[4].SetActive(false);
                    if (gamedata.atheist) ui.MENUs[2].SetActive(false);
                    switch (battleProc)
                    {
                        #region 初期設定
                        case BattleProc.初期設定:
                            // loop_time marks the start of this phase for the processing-time log
                            // at state 4.
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("初期設定");

                            procPhaseLoopCount = 0;





                            //戦闘配置を行っていない部隊は行動させないようにする。
                            //オーダーの都合で戦闘配置開始ロジックは始点から3か4にする。


                            tagCode = exec.InitBattleUnit();

                            // Picks the division whose script the pre- and post-battle talk phases
                            // use.
                            battleEventDivison = SetEventScript();

                            SetDummyData();

                            _views.InitializeEnd = true;
                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            // The initial tags always go to state 2, even when the list is empty.
                            procWaitSwitch = 2;
                            break;
                        #endregion


                        #region アシスト
                        case BattleProc.アシスト:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("アシスト");
                            // Waits on the view's surprise and warfare flags before clearing the
                            // panel lists.
                            yield return new WaitForSecondsSkipFunc(-1, () => _views.isSurprise > 0 && _views.isWarfare);
                            for (int i = 0; i < calc.panelLists.Length; i++)
                            {
                                calc.panelLists[i].Clear();
                            }
                            // Only main mode gets assist cut-ins; in encounter mode tagCode is
                            // still empty from the clear at state 2, so the phase goes to state 4.
                            if (gamedata.battleData.mode)
                            {
                                CDebug.Logx(CDEnum.BTL, "アシストカットイン");
                             
                                tagCode = exec.CreateAssistcutin();
 
                            }


                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            if (tagCode.Count > 0)
                            {
                                procWaitSwitch = 2;
                            }
                            else
                            {
                                procWaitSwitch = 4;
                            }
                            break;
                        #endregion


                        #region 開幕効果計算
                        case BattleProc.開幕効果計算:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("開幕効果計算");

                            // Damage records are reset only on the first pass of the opening loop,
                            // so later passes add to them.
                            if(procPhaseLoopCount == 0)
                            {

                                for (int i = 0; i < calc.battleDivision.Count; i++)
                                {
                                    calc.battleDivision[i].BattleDamagesInit();

                                }
                            }


                            // Computes dawn skills; their tags come from the next phase, so this
                            // goes straight to state 4.
                            calc.DawnSkillIgnition();
                            procWaitSwitch = 4;

                            break;
                        #endregion

                        #region 開幕効果処理
                        case BattleProc.開幕効果処理:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("開幕効果処理");
                            // Waits on the two assist cut-in controls before building effect tags.
                            yield return new WaitForSecondsSkipFunc(-1, () => assist[0].isPlay || assist[1].isPlay);
                            _views.isClickSkip = false;
                            if (gamedata.battleData.mode)
                            {
                                tagCode = exec.TagEndSkillIgnition();
                            }

                            // Counts passes; NextProc returns to 開幕効果計算 while the count is below
                            // legionScope[1], so with a larger legion count of 3 the pair runs
                            // three times.
                            procPhaseLoopCount++;
                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            if (tagCode.Count > 0)
                            {
                                // Tags here mean battle action is shown, so isBattling and
                                // roundBattling are turned on.
                                isBattling = true;
                                procWaitSwitch = 2;
                                roundBattling = true;
                            }
                            else
                            {
                                procWaitSwitch = 4;
                            }
                            break;
                        #endregion



                        #region スタンバイ
                        case BattleProc.スタンバイ:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("初回ユニットスライド");
                            // Adds only the unitFirst marker tag for the first unit slide.
                            tagCode.Add("unitFirst");


                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            procWaitSwitch = 2;
                            break;
                        #endregion



                        #region 戦闘前会話
                        case BattleProc.戦闘前会話:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("戦闘前会話");

                            // Division 0 becomes the current division before the talk.
                            calc.SetCurrentDivision(0);

                            CDebug.Logx(CDEnum.BTL, "battleView.isClick="+ battleView.isClick);
                            // The click setting is saved and forced on for the talk; コマンド入力
                            // restores it from skipBakUp.
                            skipBakUp = battleView.isClick;
                            battleView.isClick = true;
                            // Script tags are added only in main mode when the event division has
                            // a script; procScript then makes 戦闘後会話 play the matching post script.
                            if (calc.battleDivision[battleEventDivison].enemyDivision.script > -1)
                            {
                                if (gamedata.battleData.mode)
                                {
                                    tagCode.AddRange(exec.PreScriptEvent(calc.battleDivision[battleEventDivison].enemyDivision.script));
                                    procScript = true;

                                    isBattling = true;
                                }
                            }

                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            procWaitSwitch = 2;
                            break;
                        #endregion


                        #region コマンド入力
                        case BattleProc.コマンド入力:
                            // Waits one real-time second, unaffected by Time.timeScale.
                            yield return new UnityEngine.WaitForSecondsRealtime(1);
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("コマンド入力");


                            _views.isClickSkip = false;
                            battleView.isClick = skipBakUp;
                            SoundManager5.Instance.StopAtoms();


                            testViwe.initiativeView.text = "";

                            CDebug.Logx(CDEnum.BTL, "++コマンド入力++");
                            CDebug.Logx(CDEnum.BTL, "・自軍⇨敵軍 の目標リスト：" + String.Join("/", calc.Player2EnemyTargetList.ConvertAll(a => a.ToString()).ToArray()));
                            CDebug.Logx(CDEnum.BTL, "・敵軍⇨自軍 の目標リスト：" + String.Join("/", calc.Enemy2PlayerTargetList.ConvertAll(a => a.ToString()).ToArray()));

                            // Round skill state is reset before each command input.
                            calc.RoundBattleSkillInitialize();

                            // Waits on the view's move and action flags before choosing auto or
                            // manual input.
                            yield return new WaitForSecondsSkipFunc(-1, () => _views.isMove > 0 && _views.isAction > 0);

                            // Auto mode already latched by 戦闘前処理 (autoSkip) or encounter mode
                            // skips manual input and sends tags at once.
                            if ((battleView.isAuto && autoSkip) || !gamedata.battleData.mode)//自動行動か
                            {
                                CDebug.Logx(CDEnum.BTL, "自動行動 or エンカウント");
                                //自動行動の場合
                                yield return new WaitForSecondsSkipFunc(-1,() => _views.isAction > 0);

                                // Encounter mode adds the encounter script tag and clears
                                // tagThrough, so this tag still reaches the view.
                                if (!gamedata.battleData.mode)
                                {
                                    isEncount = true;
                                    tagThrough = false;
                                    tagCode.Add(exec.CreateEncountScript());
                                }

                                procWaitSwitch = 2;


                            }

                            else
                            {

                                // Manual input: units and icons are unlocked, navigation is set,
                                // and state 1 waits for ui.commandMode.
                                main.StatusAllUnLock();
                                field.AllDiviIconSwitch(true);
                                isBattling = false;
                                isInputMenu = true;
                                battleView.SetNavigation();
                                procWaitSwitch = 1;
                                SoundManager5.Instance.StopAtoms();
                                CDebug.Logx(CDEnum.BTL, "コマンド入力待ち");
                                CDebug.Logx(CDEnum.BTL, CoreModalControl.Instance.avtiveGameObject.name);
                                ui.ButtonsFullSwitch(true);
                                isInput = true;
                            }

                            break;
                        #endregion


                        #region 戦闘前処理
                        case BattleProc.戦闘前処理:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("戦闘前処理");

                            // From here on, encounter battles send no tags to the view; state 2
                            // updates the encounter panel instead until 戦闘勝敗判定 clears tagThrough.
                            if (!gamedata.battleData.mode)
                            {
                                tagThrough = true;
                            }

                            isInputMenu = false;

                            _views.isClickSkip = false;

                            isBattling = true;

                            ui.ButtonsFullSwitch(false);


                            // autoSkip latches once auto mode is seen here, so later コマンド入力 passes
                            // skip manual input while the view stays in auto mode.
                            if (battleView.isAuto)
                            {
                                autoSkip = true;

                            }

                            // Plays battle sound 7 of STR_BATTLE_SOUNDS when the view's hoarseness
                            // flag is set.
                            if (_views.hoarseness)
                            {
                                SoundManager5.Instance.PlayAtoms("effectaudio/"+STR_BATTLE_SOUNDS[7]);

                            }

                            // Round flags and the phase counter restart before initiative is
                            // computed and shown.
                            firstAttack = false;
                            tacticsLoop = false;

                            procPhaseLoopCount = 0;


                            calc.GetInitiative();
                            calc.ViewInitiative();






                            procPhaseLoopCount = 0;
                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            // With tags the phase plays them first; otherwise NextProc moves on to
                            // ラウンド戦闘 right away.
                            if (tagCode.Count > 0)
                            {
                                procWaitSwitch = 2;

                            }
                            else
                            {
                                procWaitSwitch = 4;
                            }
                            break;
                        #endregion

                        #region 陣営戦術
                        case BattleProc.陣営戦術:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("陣営戦術処理(追加分)");

                            _views.isClickSkip = false;


                            // tacCount rises before the call, so with legionScope[1] = 3 this
                            // phase asks NextTagTactics for 1 and then 2 before NextProc returns
                            // to ラウンド戦闘.
                            tacCount++;

                            tagCode = calc.NextTagTactics(tacCount);

                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            // No tags end the chain's round flag by clearing roundBattling.
                            if (tagCode.Count > 0)
                            {                         
                                procWaitSwitch = 2;
                                roundBattling = true;
                            }
                            else
                            {
                                procWaitSwitch = 4;
                                roundBattling = false;
                            }
                            break;
                        #endregion

                        #region ラウンド戦闘
                        case BattleProc.ラウンド戦闘:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("ラウンド戦闘＆戦術");


                            _views.isClickSkip = false;
                            // Each ラウンド戦闘 pass restarts the tactics chain counter.
                            tacCount = 0;


                            // Tactics calculations and a division backup run on every pass, before
                            // the scan.
                            calc.TacticsO001O004ExecCalc();
      
                            calc.BackUpDivision();

                            // x maps to z in the order 0, 3, 1, 4, 2, 5, alternating player and
                            // enemy division indexes; any x from 5 upward maps to 5.
                            for (int x = 0; x < calc.battleDivision.Count; x++)
                            {
                                int z;
                                switch (x)
                                {
                                    case 0: z = 0; break;
                                    case 1: z = 3; break;
                                    case 2: z = 1; break;
                                    case 3: z = 4; break;
                                    case 4: z = 2; break;
                                    default: z = 5; break;
                                }
                                
                                // At the start of a round (initiativeListNo 0 and theWorld off) an
                                // eligible division first tries SkillBattleTactics3.
                                if (!calc.theWorld && calc.initiativeListNo == 0)
                                {
                                      // Eligible means enabled, enableTacticsSkill still 0 and a
                                      // tactics entry present.
                                      if ( calc.battleDivision[z].ENABLE &&
                                        calc.battleDivision[z].work.enableTacticsSkill == 0 &&
                                        !calc.battleDivision[z].tactics.IsNull())
                                    {
                                       tagCode = calc.SkillBattleTactics3(z);
                                        // This break ends the for loop, so the first division that
                                        // yields tags is the only one handled this pass.
                                        if (tagCode.Count > 0)
                                            break;
                                    }
                       

                                }
                                //行動力が減った敵の数だけループ回数を制御し、ループ毎に戦術陣営があるかどうか、全体戦略があるかどうか、戦線一帯である所で行動するのかどうかをチェックする。
                                //行動がすでに行われている場合は行動を拒否する。

                                if  (!calc.theWorld &&
                                  calc.battleDivision[z].ENABLE && 
                                    calc.battleDivision[z].work.enableTacticsSkill == 0 &&
                                    !calc.battleDivision[z].tactics.IsNull())
                                    
                                
                                {
                                    
                                        //戦術陣営の場合、実行部隊と対象部隊のナビを表示させる。
                                
                                        //対象部隊に戦術条件リストを追加する。

                                    tagCode = calc.SkillBattleTactics2(z);
                                
                                    // When SkillBattleTactics3 gave nothing, the same division
                                    // tries SkillBattleTactics2, and tags again end the scan.
                                    if(tagCode.Count > 0)
                                    break;
                                }

                            }

                            // With no tactics tags, tactics effects are reset and the next unit
                            // action in initiative order is built instead.
                            if(tagCode.Count==0)
                            {
                                //戦術陣営による効果エフェクトが全て終わった時に
                                //主に戦場のパネルをクリーニングするのに使う。
                                exec.ResetTacticsEffects();
                                tagCode = calc.SkillBattleUnit();

                            }

                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            // roundBattling follows whether tags were produced, then is forced off
                            // once initiativeListNo reaches initiativeList.Count, which sends
                            // NextProc to 継続前戦術.
                            if (tagCode.Count > 0)
                            {
                                procWaitSwitch = 2;
                                roundBattling = true;
                            }
                            else
                            {
                                procWaitSwitch = 4;
                            
                            roundBattling = false;
                            }



                            if (calc.initiativeListNo == calc.initiativeList.Count)
                            {
                                CDebug.Logx(CDEnum.BTL, "//ラウンド戦闘終了フラグ");
                                roundBattling = false;
                            }

                            // local_time starts the compute-to-execute timer logged at state 2.
                            local_time = Time.realtimeSinceStartup;
                            break;

                        #endregion



                        #region 継続前戦術
                        case BattleProc.継続前戦術:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("継続前戦術");


                            _views.isClickSkip = false;

                            // The pre-continuation tactics chain starts with a fresh count.
                            tacCount = 0;

                            for (int x = 0; x < calc.battleDivision.Count; x++)
                            {
                                int z;
                                switch (x)
                                {
                                    case 0: z = 0; break;
                                    case 1: z = 3; break;
                                    case 2: z = 1; break;
                                    case 3: z = 4; break;
                                    case 4: z = 2; break;
                                    default: z = 5; break;
                                }

                                //行動力が減った敵の数だけループ回数を制御し、ループ毎に戦術陣営があるかどうか、全体戦略があるかどうか、戦線一帯である所で行動するのかどうかをチェックする。
                                //行動がすでに行われている場合は行動を拒否する。

                                if (!calc.theWorld &&
                                    calc.battleDivision[z].ENABLE &&
                                    calc.battleDivision[z].work.enableTacticsSkill == 0 &&
                                   !calc.battleDivision[z].tactics.IsNull())



                                {

                                    //戦術陣営の場合、実行部隊と対象部隊のナビを表示させる。

                                    //対象部隊に戦術条件リストを追加する。


                                    for (int xx = 0; xx < calc.battleDivision.Count; xx++)
                                    {
                                        // Before each SkillBattleTactics4 attempt every division's
                                        // damage record is reset, so each tactics effect starts
                                        // from clean damages.
                                        calc.battleDivision[xx].BattleDamagesInit();

                                    }
                                    tagCode = calc.SkillBattleTactics4(z);
                                    if (tagCode.Count > 0)
                                        break;
                                }
    
 
                                // tacticsLoop is set only when the last x is reached with no tags;
                                // NextProc then moves on to 継続効果計算, and otherwise repeats this
                                // phase.
                                if (tagCode.Count == 0)
                                {
                                    if (x == calc.battleDivision.Count - 1)
                                    {
                                        tacticsLoop = true;
                                    }
                                }

                            }

                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            if (tagCode.Count > 0)
                            {
                                procWaitSwitch = 2;
                                roundBattling = true;
                            }
                            else
                            {
                                procWaitSwitch = 4;
                              
                                roundBattling = false;
                            }

                          
                            break;

                        #endregion

                        #region 継続前陣営戦術
                        case BattleProc.継続前陣営戦術:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("継続前陣営戦術処理(追加分)");

                            _views.isClickSkip = false;

                            tacCount++;
                            // Works like 陣営戦術, but the chain returns to 継続効果計算 when done.
                            tagCode = calc.NextTagTactics(tacCount);

                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            if (tagCode.Count > 0)
                            {

                                procWaitSwitch = 2;
                                roundBattling = true;
                            }
                            else
                            {
                                procWaitSwitch = 4;
                                roundBattling = false;
                            }
                            break;
                        #endregion

                        #region 継続効果計算
                        case BattleProc.継続効果計算:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("継続効果計算");

                            // As with the opening effects, damages reset only on the first pass;
                            // procPhaseLoopCount was reset in 戦闘前処理.
                            if (procPhaseLoopCount == 0)
                            {

                                for (int i = 0; i < calc.battleDivision.Count; i++)
                                {
                                    calc.battleDivision[i].BattleDamagesInit();

                                }
                            }

                            // While calc.theWorld is set, tactics effects are not reset and end
                            // skills are not computed this pass.
                            if (!calc.theWorld) { exec.ResetTacticsEffects(); calc.EndSkillIgnition(); }
                            procWaitSwitch = 4;
                            break;
                        #endregion

                        #region 継続効果処理
                        case BattleProc.継続効果処理:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("継続効果処理");

                            _views.isClickSkip = false;

                            if (gamedata.battleData.mode)
                            {
                            tagCode = exec.TagEndSkillIgnition();
                                
                            }
                       
                            // NextProc repeats the 継続効果計算 and 継続効果処理 pair while procPhaseLoopCount
                            // is below legionScope[1].
                            procPhaseLoopCount++;


                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            if (tagCode.Count > 0)
                            {
                                procWaitSwitch = 2;
                                roundBattling = true;
                            }
                            else
                            {                       
                                procWaitSwitch = 4;
                                        roundBattling = false;
                            }
                            break;
                        #endregion

                        #region ラウンド終了判定
                        case BattleProc.ラウンド終了判定:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("ラウンド終了判定");
                            // theWorld and isEncount are cleared at every round end.
                            calc.theWorld = false;
                            isEncount = false;
                            CDebug.Logx(CDEnum.BTL, "<color=red>ラウンド継続判定　roundCount:" + gamedata.battleCount);
                            SoundManager5.Instance.StopAtoms();
 
                            // The battle ends when battleCount is 1 or calc.CheckAllDeath reports
                            // true; procNextRound false then routes NextProc to 報酬効果処理.
                            if (gamedata.battleCount == 1 || calc.CheckAllDeath())
                            {
                                CDebug.Logx(CDEnum.BTL, "戦闘終了");
                                procNextRound = false;


                                //ラウンド戦闘終了フラグ
                                isBattling = false;


                            }
                            else
                            {
                                CDebug.Logx(CDEnum.BTL, "戦闘継続");
                                // Otherwise gamedata.DecBattleCount is called and every enabled
                                // division is reset for the next round.
                                gamedata.DecBattleCount();
                                //ラウンド終了時に戦闘不能を解除する
                                foreach (DivisionData w in calc.battleDivision)
                                {
                                    if (w.ENABLE)
                                    {
                                        w.RoundEnd();
                                        w.work.enableTacticsSkill = 0;
                                        w.work.InitG001005();

                                    }
                                }


                                // Status, enemy tactics and tactics are recalculated before the
                                // field tags are built.
                                calc.StatusDivisionAll();
                                calc.SetEnemyTactics();

                                calc.InitTactics();




                                tagCode.AddRange(exec.SetFieldTag());



                                // Remove("治") is applied to every tactics effect panel entry
                                // before the effect tag is built from them.
                                for (int i = 0; i < calc.tacticsEffectPanel.Count; i++)
                                {
                                    calc.tacticsEffectPanel[i].Remove("治");
                                }
                                tagCode.Add(exec.CreateTacticsEffectTag(calc.tacticsEffectPanel, false));
                                tagCode.AddRange(exec.TagMake(true));


                              // Target lists are rebuilt and pushed to the main panel before the
                              // weather change.
                              calc.SetTaegrtList();

                                main.TargetFullSetter();


                                battleView.ChangeWeather();


                                // The nextRound marker ends the tag list, and procNextRound sends
                                // NextProc back to コマンド入力.
                                tagCode.Add("nextRound");
                                procNextRound = true;
                                //ラウンド戦闘開始フラグ
                            }



                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");

                            // Round-end tags are always sent, even when the battle ends.
                            procWaitSwitch = 2;





                            // Input unlock is re-armed for the callbacks of the tags just built.
                            calc.unLockFlag = true;


                            break;
                        #endregion

                        #region 報酬効果処理
                        case BattleProc.報酬効果処理:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("報酬効果処理");

                            SoundManager5.Instance.StopAtoms();
  

                            // Reward skills are computed; this phase builds no tags.
                            calc.RewardSkill();


                            procWaitSwitch = 4;


                            break;
                        #endregion

                        #region 戦闘勝敗判定
                        case BattleProc.戦闘勝敗判定:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("戦闘勝敗判定処理");

                            // Clears leftover tags before the result tags are built.
                            tagCode.Clear();


                            // Encounter battles stop bypassing the view here and add status and
                            // explosion markers before the result.
                            if (!gamedata.battleData.mode)
                            {


                                tagThrough = false;

                                isEncount = false;

                                tagCode.Add("LastStatusUpdata");

                                tagCode.Add("explosion");

                                tagCode.Add("standbyUpdata");

                            }

                            //戦闘勝敗判定処理
                            tagCode.Add("viewResult " + calc.CheckResult(command));

                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");

                            // The viewResult tag carries calc.CheckResult(command), so a skip or
                            // retreat chosen at input reaches the result this way.
                            procWaitSwitch = 2;




                            break;
                        #endregion


                        #region 戦闘後会話
                        case BattleProc.戦闘後会話:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("戦闘後会話");

                            if (procScript)
                            {
                                // The post script runs only if the pre-battle script ran; a result
                                // of -1 or -3 is passed as true.
                                tagCode = exec.PostScriptEvent(calc.battleDivision[battleEventDivison].enemyDivision.script, gamedata.battleData.result == -1 || gamedata.battleData.result == -3);
                                isBattling = true;

                            }


                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            // Encounter mode never plays these tags.
                            if (tagCode.Count > 0 && gamedata.battleData.mode)
                            {
                                procWaitSwitch = 2;

                            }
                            else
                            {
                                procWaitSwitch = 4;
                            }

                            break;
                        #endregion




                        #region 戦闘結果表示
                        case BattleProc.戦闘結果表示:
                            loop_time = Time.realtimeSinceStartup;
                            root.Add("戦闘結果表示");


                            isBattling = false;
                            ResultCode resultCode = new();

                            // resultCode is filled by CreateResultTag through ref and then turned
                            // into the final tag stored in gamedata.finalViewList.
                            tagCode = exec.CreateResultTag(ref resultCode);
                            string tag = exec.FinalBattleTag(resultCode);
                            gamedata.finalViewList.Add(tag);


                            // loopEndFlg makes state 4 leave the loop before NextProc, so
                            // battleProc stays 戦闘結果表示.
                            loopEndFlg = true;
                            CDebug.Logx(CDEnum.BTL, $"タグコード：<color=#4169e1>{battleProc}</color>-tagCode.Count={tagCode.Count}");
                            // Only main mode plays result tags; encounter mode goes straight to
                            // state 4 and leaves the loop.
                            if (gamedata.battleData.mode)
                            {
                                procWaitSwitch = 2;
                            }
                            else
                            {
                                procWaitSwitch = 4;
                            }
                            break;
                        #endregion

                        #region テスト専用集中線
                        case BattleProc.エフェクトテスト:
                            CDebug.Logx(CDEnum.BTL, "エフェクトテスト用");
                            _views.isClickSkip = false;


                            isBattling = true;
                            // Test round built from effectTest's inspector settings with mode 0,
                            // so it has no cut-in tags.
                            tagCode = TestRoundRoutine(0, effectTest.range, effectTest.protection, effectTest.display, effectTest.particleFiles, effectTest.soundFiles);
                            procWaitSwitch = 2;
                            break;
                        #endregion

                        #region テスト終了
                        case BattleProc.テスト終了:
                            CDebug.Logx(CDEnum.BTL, "エフェクトテスト終了");

                            // Sends the empty tag list so the finish still goes through TagExec
                            // and its callback.
                            procWaitSwitch = 2;
                            break;
                        #endregion

                        //戦闘行動状態:テストシーン
                        case BattleProc.テスト入力:
                            CDebug.Logx(CDEnum.BTL, "エフェクトテスト入力");
                            isBattling = false;
                            // Waits at state 1 for a UI command; 戦闘開始 moves on through NextProc to
                            // エフェクトテスト.
                            procWaitSwitch = 1;

                            break;

                        #region バグ対策
                        default:
                            // An unknown phase is logged and procWaitSwitch stays 0, so the same
                            // error repeats every frame.
                            CDebug.SysError(battleProc + " => 戦闘行動状態(battleProc)が未定義の状態です。");
                            break;
                            #endregion
                    }
                }
                //コマンド入力待機
                else if (procWaitSwitch == 1)
                {
                    // State 1 does nothing until the UI handler sets a command.
                    if (ui.commandMode != BattleUiHandler.CommandMode.NULL)
                    {
                        CDebug.Logx(CDEnum.BTL, $"<color={debugColorsProc[procWaitSwitch]}>[procWaitSwitch:1]</color> <color=blue>処理移行コマンド入力：.commandMode={ui.commandMode}</color>");

                        switch (ui.commandMode)
                        {
                            #region プレイヤー行動勝利スキップ
                            case BattleUiHandler.CommandMode.勝利Skip:
                                isInput = false;

                                CDebug.Logx(CDEnum.BTL, "勝利スキップボタン：" + ui.commandMode);
                                // The command is cleared and command becomes skip勝利; the loop
                                // returns to state 0 and re-runs the current phase while WinSkip,
                                // started now or after the dialog, redirects battleProc.
                                procWaitSwitch = 0;
                                ui.commandMode = BattleUiHandler.CommandMode.NULL;
                                command = DataSetDef.ENUM_RESULT.skip勝利;

                                // optionDialog decides whether the player confirms first; a Yes in
                                // the dialog starts WinSkip through OnSkipCallback.
                                if (CoreSystem.OptionSaveSet.Save.defaultOption.optionDialog)
                                {

                                    DialogControl.QueueDialog("戦闘をスキップしますか？", "戦闘は勝利となりますが、\n経験値や戦利品は入手できません。", OnSkipCallback, DialogControl.Mode.YesNo);

                                }
                                else
                                {
                                    StartCoroutine(WinSkip());
                                }
                                break;
                            #endregion

                            #region プレイヤー行動撤退
                            case BattleUiHandler.CommandMode.撤退:
                                isInput = false;

                                CDebug.Logx(CDEnum.BTL, "撤退ボタン:" + ui.commandMode);
                                procWaitSwitch = 0;
                                ui.commandMode = BattleUiHandler.CommandMode.NULL;
                                command = DataSetDef.ENUM_RESULT.撤退;
                                // optionDialog decides whether the player confirms the retreat
                                // first; a Yes starts Escape through OnEscapeCallback.
                                if (CoreSystem.OptionSaveSet.Save.defaultOption.optionDialog)
                                {

                                    DialogControl.QueueDialog("戦闘から撤退しますか？", "この戦闘は敗北となり、\n経験値や戦利品は入手できません。", OnEscapeCallback, DialogControl.Mode.YesNo);

                                }
                                else
                                {
                                    StartCoroutine(Escape());
                                }
                                break;
                            #endregion

                            #region 装備無しで戦闘開始ボタン
                            case BattleUiHandler.CommandMode.戦闘開始:
                                CDebug.Logx(CDEnum.BTL, "戦闘開始ボタン:" + ui.commandMode);

                                // State 4 lets NextProc move on from the current phase, so コマンド入力
                                // goes to 戦闘前処理 and テスト入力 to エフェクトテスト.
                                procWaitSwitch = 4;
                                ui.commandMode = BattleUiHandler.CommandMode.NULL;
                                command = DataSetDef.ENUM_RESULT.戦闘中;
                                SoundManager5.Instance.PlaySound("", "effectaudio/SE0850_systemse.06", 0);

                                break;
                        #endregion

                            #region 入力なし
                        default:
                                // Any other command re-arms the unlock flag and re-runs the
                                // current phase from state 0.
                                calc.unLockFlag = true;

                                ui.commandMode = BattleUiHandler.CommandMode.NULL;
                                command = DataSetDef.ENUM_RESULT.戦闘中;
                                procWaitSwitch = 0;
                                break;
                            #endregion
                        }
                    }
                }
                //タグ実行命令
                else if (procWaitSwitch == 2)
                {
                    // State 2: with tagThrough set, encounter battles update the encounter panel
                    // and skip playback.
                    if (tagThrough)
                    {
                        CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch] + ">[procWaitSwitch:2]</color> <color=blue>エンカウント中につきタグ解析実行処理を行わない。</color>");

                        encountpanel.EncountUpdata();
                        procWaitSwitch = 4;
                    }
                    else
                    {
                        CDebug.Logx(CDEnum.BTL, $"<color={debugColorsProc[procWaitSwitch]}>[procWaitSwitch:2]</color> <color=blue>タグ実行(タグ数：{tagCode.Count})</color>");
                        // TagExec clears tagExec and starts the cue; state 3 then waits for the
                        // callback.
                        TagExec(tagCode);
                        procWaitSwitch = 3;
                    }

                    // Clearing here works because each string was already handed to the cue by
                    // AddCue.
                    tagCode.Clear();

           
                    // Logs the compute-to-execute time only when round battle ran in this cycle.
                    if (root.Contains("ラウンド戦闘＆戦術"))
                    {
                        local_time = Time.realtimeSinceStartup - local_time;
                        CDebug.Logx(CDEnum.BTL, $"--[計算～実行間の処理時間[{procWaitSwitch}]：{local_time:0.00000}] root={String.Join("/", root.ToArray())}");
                    }
                    local_time = Time.realtimeSinceStartup;
                }
                //タグ実行待機
                else if (procWaitSwitch == 3)
                {
                    // State 3 waits until a tag callback sets tagExec, then clears it for the next
                    // run.
                    if (tagExec)
                    {
                        CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch] + ">[procWaitSwitch:3]</color> <color=blue>タグ実行待機解除</color>");
                        procWaitSwitch = 4;
                        tagExec = false;
                    }
                }
                //次の処理に進む
                else if (procWaitSwitch == 4)
                {
                    // State 4 logs timing for the phase just finished.
                    local_time = Time.realtimeSinceStartup - local_time;
                    CDebug.Logx(CDEnum.BTL, $"--[実行～終了の処理時間[{procWaitSwitch}]：{local_time:0.00000}] root={String.Join("/", root.ToArray())}");
                    float func_time = Time.realtimeSinceStartup - loop_time;
                    // This local string hides the tacCount field and only labels the log with
                    // initiativeListNo/initiativeList.Count during round battle.
                    string tacCount = "0/0";

                    if (root.Contains("ラウンド戦闘＆戦術"))
                    {
                        tacCount = calc.initiativeListNo + "/" + calc.initiativeList.Count;
                    }

                    CDebug.Logx(CDEnum.BTL, $"--[メインループ処理時間[{tacCount}]<{GC.CollectionCount(0)}>：{func_time:0.00000}] root={String.Join("/", root.ToArray())}");
                    root.Clear();
                    // After the result phase the loop ends here, before NextProc.
                    if (loopEndFlg) break;


                    CDebug.Logx(CDEnum.BTL, "<color=" + debugColorsProc[procWaitSwitch] + ">[procWaitSwitch:4]</color> <color=blue>処理進行:" + battleProc + "</color>");

                    // NextProc picks the next phase, and state 0 runs it on the next frame.
                    NextProc();
                    procWaitSwitch = 0;
                }
                // One state step per frame.
                yield return null;
            }

            CDebug.Logx(CDEnum.BTL, "戦闘結果表示終了待機");
            // Waits on the result control's IsShow before cleanup.
            yield return new WaitForSecondsSkipFunc(-1, () => result.IsShow);
            //戦闘終了処理
            CDebug.Logx(CDEnum.BTL, "戦闘終了処理");
            // Unmounts loaded asset bundles matched by these names.
            AssetLoad.AssetBundleUnMountContains("effectaudio");
            AssetLoad.AssetBundleUnMountContains("voiceaudio");
            AssetLoad.AssetBundleUnMountContains("musicaudio");
            AssetLoad.AssetBundleUnMountContains("backimage");
            AssetLoad.AssetBundleUnMountContains("particle");



            // The per-turn battle count rises once per finished battle, then player battle HP and
            // calc work data are cleared and BackUpDivLeaderPop is called.
            gamedata.IncCountBattle();
            CDebug.Logx(CDEnum.BTL, "ターン内戦闘回数加算：" + gamedata.countBattle);
            for (int i = 0; i < calc.BTL_Player.Count; i++)
            {
                calc.BTL_Player[i].ClearBattleHPAll();
            }
            calc.ClearBTLWork();
            calc.BackUpDivLeaderPop();

            CDebug.Logx(CDEnum.BTL, "<color=red><b>---メインループ終了---</b></color>");
            // Selector launches return to BattleSelecter; otherwise MapScene is loaded when
            // RootManager.isStart is set, and the scene stays as it is when it is not.
            if (selector)
            {
                CDebug.Logx(CDEnum.BTL, "＋＋＋バトルセレクターに戻る");
                UnityEngine.SceneManagement.SceneManager.LoadScene("BattleSelecter");
            }
            else
            {

                CDebug.Logx(CDEnum.BTL,"gamedata.battleSetting.result:"+gamedata.battleData.result);
                if (RootManager.isStart)
                {

                    CDebug.Logx(CDEnum.BTL, "＋＋＋マップシーンに戻る");
                    SceneManager.LoadScene("MapScene");

                }
                else
                {
                    CDebug.Logx(CDEnum.BTL, "ーーー直起動による処理終了");

                }
            }

        }


        /// <summary>
        /// 撤退コールバック
        /// </summary>
        /// <param name="b"></param>
        private void OnEscapeCallback(bool b)
        {
            // Only a Yes (true) from the dialog starts the retreat.
            if (b)
            {
                StartCoroutine(Escape());
            }
        }


        /// <summary>
        /// 撤退
        /// </summary>
        /// <returns></returns>
        IEnumerator Escape()
        {
            // Yields on a wait built from isInput before changing the phase.
            yield return new WaitForSecondsSkipFunc(-1, () => !isInput);

            CDebug.Logx(CDEnum.BTL, "撤退<color=red>開始</color>");
            CDebug.Logx(CDEnum.BTL, "procWaitSwitch=" + procWaitSwitch);

            // When the loop then handles state 4, NextProc moves from 報酬効果処理 to 戦闘勝敗判定, so
            // RewardSkill is not run on this path.
            battleProc = BattleProc.報酬効果処理;
            procWaitSwitch = 4;
            escape = true;
            // Result 3 marks the retreat in the battle data.
            gamedata.battleData.result = 3;

        }

        /// <summary>
        /// 戦闘勝利スキップコールバック
        /// </summary>
        /// <param name="b"></param>
        private void OnSkipCallback(bool b)
        {
            // Only a Yes (true) from the dialog starts the win skip.
            if (b)
            {
                StartCoroutine(WinSkip());
            }
        }

        /// <summary>
        /// 戦闘勝利スキップ
        /// </summary>
        /// <returns></returns>
        IEnumerator WinSkip()
        {
            yield return new WaitForSecondsSkipFunc(-1, () => !isInput);

            CDebug.Logx(CDEnum.BTL, "勝利スキップ<color=red>開始</color>");
            CDebug.Logx(CDEnum.BTL, "procWaitSwitch="+procWaitSwitch);

            battleProc = BattleProc.報酬効果処理;
            procWaitSwitch = 4;
            winskip = true;

            // Result -3 marks the skip; 戦闘後会話 passes it to PostScriptEvent as true.
            gamedata.battleData.result = -3;

            yield break;
        }

        /// <summary>
        /// 次の処理を取得する
        /// </summary>
        private void NextProc()
        {
            // Local timer for the log; it hides the field of the same name.
            float local_time = Time.realtimeSinceStartup;
            CDebug.Logx(CDEnum.BTL, "現在の処理から次の処理へ移行する:" + roundBattling);
            //ラウンド進行中かどうか
            CDebug.Logx(CDEnum.BTL, "<color=#4169e1>　　⇨ 今の処理：" + battleProc + "</color>");

            // After 戦闘前処理, ラウンド戦闘, 継続前戦術 and ラウンド終了判定 a wipe jumps to 報酬効果処理 and returns; that
            // phase body then runs at state 0, unlike on the Escape and WinSkip path.
            if (battleProc == BattleProc.戦闘前処理 || battleProc == BattleProc.ラウンド戦闘 || battleProc == BattleProc.継続前戦術 || battleProc == BattleProc.ラウンド終了判定)
            {
                if (calc.CheckAllDeath())
                {

                    CDebug.Logx(CDEnum.BTL, "全滅による戦闘終了");
                    //戦闘終了
                    battleProc = BattleProc.報酬効果処理;
                    local_time = Time.realtimeSinceStartup - local_time;
                    CDebug.Logx(CDEnum.BTL, $"--[次処理移行-処理時間：{local_time:0.00000}] 次の処理={battleProc}");
                    return;
                }
            }
                //続行確認

                CDebug.Logx(CDEnum.BTL, "【" + battleProc + "】処理移行判定(ラウンド戦闘中？:" + roundBattling + ")(戦術陣営処理中？:" + calc.tacTarget + ")");


        // Only logs the loop counters for the two repeating effect phases.
        if (battleProc == BattleProc.開幕効果処理 || battleProc == BattleProc.継続効果処理)
            {
                CDebug.Logx(CDEnum.BTL, $"開幕継続ループカウント:{procPhaseLoopCount} 最小レギオン数:{legionScope[0]} 最大レギオン数:{legionScope[1]}");

            }

                // Opening: 初期設定, アシスト, then 開幕効果計算 and 開幕効果処理 repeated while procPhaseLoopCount <
                // legionScope[1], スタンバイ, 戦闘前会話, コマンド入力, 戦闘前処理, ラウンド戦闘. Round battle repeats while
                // roundBattling, detours through 陣営戦術 while calc.tacTarget and legionScope[1] > 1,
                // then goes to 継続前戦術, the 継続効果 pair and ラウンド終了判定, which returns to コマンド入力 or ends
                // through 報酬効果処理, 戦闘勝敗判定, 戦闘後会話 and 戦闘結果表示. Unknown phases also go to 戦闘結果表示.
                battleProc = battleProc switch
                {
                    #region テスト
                    //テストシーン入力
                    BattleProc.テスト入力 => BattleProc.エフェクトテスト,

                    //テストシーン演出専用
                    BattleProc.エフェクトテスト => BattleProc.テスト終了,

                    //テストシーン演出ループ移行
                    BattleProc.テスト終了 => BattleProc.初期設定,

                    #endregion

                    #region プレイヤー行動関連
                    //初期設定
                    BattleProc.初期設定 => BattleProc.アシスト,
                    BattleProc.アシスト => BattleProc.開幕効果計算,
                    BattleProc.開幕効果計算 => BattleProc.開幕効果処理,
                    BattleProc.開幕効果処理 => procPhaseLoopCount < legionScope[1] ? BattleProc.開幕効果計算 : BattleProc.スタンバイ,
                    BattleProc.スタンバイ => BattleProc.戦闘前会話,
                    BattleProc.戦闘前会話 => BattleProc.コマンド入力,
                    //プレイヤー行動入力
                    BattleProc.コマンド入力 => BattleProc.戦闘前処理,
                    //初期処理
                    BattleProc.戦闘前処理 => BattleProc.ラウンド戦闘,

                    //プレイヤー行動ラウンド戦闘処理
                    BattleProc.ラウンド戦闘 => roundBattling && calc.tacTarget && legionScope[1] > 1 ? BattleProc.陣営戦術 : roundBattling ? BattleProc.ラウンド戦闘 : BattleProc.継続前戦術,
                    //戦術陣営処理
                    //戦術処理を再度行えるかどうかの判定 = 敵軍部隊数が2以上の場合

                    BattleProc.陣営戦術 => tacCount < legionScope[1]-1 ? BattleProc.陣営戦術 : BattleProc.ラウンド戦闘,

                    BattleProc.継続前戦術 => calc.tacTarget && legionScope[1]>1 ? BattleProc.継続前陣営戦術:tacticsLoop? BattleProc.継続効果計算 : BattleProc.継続前戦術,
                    BattleProc.継続前陣営戦術 => tacCount < legionScope[1] - 1 ? BattleProc.継続前陣営戦術 : BattleProc.継続効果計算,
                    #endregion

                    #region エネミー行動関連                    //戦場効果処理
                    BattleProc.継続効果計算 => BattleProc.継続効果処理,

                    //プレイヤー行動ラウンド効果継続
                    BattleProc.継続効果処理 => procPhaseLoopCount < legionScope[1] ? BattleProc.継続効果計算 : BattleProc.ラウンド終了判定,
                    //ラウンド終了判定
                    BattleProc.ラウンド終了判定 => procNextRound ? BattleProc.コマンド入力 : BattleProc.報酬効果処理,
                    #endregion


                    #region 戦闘後
                    //報酬効果
                    BattleProc.報酬効果処理 => BattleProc.戦闘勝敗判定,

                    //戦闘勝敗判定
                    BattleProc.戦闘勝敗判定 => battleProc = BattleProc.戦闘後会話,

                    //戦闘勝敗
                    BattleProc.戦闘後会話 => battleProc = BattleProc.戦闘結果表示,

                    BattleProc.戦闘結果表示 => BattleProc.戦闘結果表示,
                    #endregion

                    _ => BattleProc.戦闘結果表示
                };
            // Logs how long the transition took and which phase comes next.
            local_time = Time.realtimeSinceStartup - local_time;
            CDebug.Logx(CDEnum.BTL, $"--[次処理移行-処理時間：{local_time:0.00000}] 次の処理={battleProc}");


        }

        /// <summary>
        /// 更新処理
        /// </summary>
        private void Update()
        {
            // Shows or hides the indicator only when the view's isAuto changes, so SetActive is
            // not called every frame.
            if (!autoImage && _views.isAuto)
            {
                autoImage = true;
                auto.SetActive(autoImage);
            }
            else if (autoImage && !_views.isAuto)
            {
                autoImage = false;
                auto.SetActive(autoImage);
            }

        }

        /// <summary>
        /// 師団構成をログに出す
        /// </summary>
        private void ViewDivision()
        {
            // Logs player divisions that have any unit (CheckUnit() != 0), with the leader and six
            // member names; empty slots appear as none.
            foreach (DivisionData d in divisions.player)
            {
                if (d.CheckUnit() != 0)
                {
                    CDebug.Logx(CDEnum.BTL, "自軍 リーダーチェック：" + d.CheckUnit(d.leader));
                    CDebug.Logx(CDEnum.BTL, "自軍師団：" + d.unique + " [Leader" + d.leader + ":" + d.unit[d.leader].unique + "]");
                    List<string> members = DataSetDef.SetInitialize<string>(6, "");
                    for (int i = 0; i < d.unit.Count; i++)
                    {
                        if (d.CheckUnit(i))
                        {
                            members[i] = d.unit[i].unique;
                        }
                        else
                        {
                            members[i] = "none";
                        }
                    }
                    CDebug.Logx(CDEnum.BTL, "　メンバー：" + string.Join("/", members.ToArray()));
                }
            }
            // Same log for the enemy divisions.
            foreach (DivisionData d in divisions.enemy)
            {
                if (d.CheckUnit() != 0)
                {
                    CDebug.Logx(CDEnum.BTL, "敵軍 リーダーチェック（" + d.leader + "）：" + d.CheckUnit(d.leader));
                    CDebug.Logx(CDEnum.BTL, "敵軍師団：" + d.unique + " [Leader" + d.leader + ":" + d.unit[d.leader].unique + "]");
                    List<string> members = DataSetDef.SetInitialize<string>(6, "");
                    for (int i = 0; i < d.unit.Count; i++)
                    {
                        if (d.CheckUnit(i))
                        {
                            members[i] = d.unit[i].unique;
                        }
                        else
                        {
                            members[i] = "none";
                        }
                    }
                    CDebug.Logx(CDEnum.BTL, "　メンバー：" + string.Join("/", members.ToArray()));
                }
            }
        }

        /// <summary>
        /// 戦闘中の師団とユニットの所属をログに出す
        /// </summary>
        private void ViewDivisionUnit()
        {
            // Skips divisions with an empty unique name and logs the division number of each
            // occupied slot.
            for (int i = 0; i < calc.battleDivision.Count; i++)
            {
                if (!calc.battleDivision[i].unique.IsEmpty())
                {
                    CDebug.Logx(CDEnum.BTL, "敵師団番号：" + calc.battleDivision[i].index + "：" + calc.battleDivision[i].unique);
                    for (int j = 0; j < calc.battleDivision[i].unit.Count; j++)
                    {
                        if (calc.battleDivision[i].CheckUnit(j))
                        {
                            CDebug.Logx(CDEnum.BTL, "　[" + calc.battleDivision[i].index + "]" + calc.battleDivision[i].unit[j].unique + "の師団番号：" + calc.battleDivision[i].unit[j].division);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 生存ユニットのスキルをログに出す
        /// </summary>
        private void LogSkill()
        {
            // Logs every division and, for units CheckAlive reports as alive, their skills through
            // UnitData.LogSkill.
            CDebug.Logx(CDEnum.BTL, "愚者の嘘　デバッグログ");
            for (int i = 0; i < calc.battleDivision.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, i + "    " + calc.battleDivision[i].unique);
                for (int j = 0; j < calc.battleDivision[i].unit.Count; j++)
                {
                    if (calc.battleDivision[i].CheckAlive(j))
                    {
                        CDebug.Logx(CDEnum.BTL, j + "    " + calc.battleDivision[i].unit[j].unique);
                        calc.battleDivision[i].unit[j].LogSkill();
                    }
                }
            }
        }

        /// <summary>
        /// 【テスト】
        /// データセットをダミーデータに置き換える(デバック用)
        /// </summary>
        private void SetDummyData()
        {
        }
        #endregion
    }
}
