/*
 * Tests the battle layer in four groups. Tag codes are encoded to one line, split on spaces and
 * decoded back into equal values. Skip-aware waits end on their condition, on time or on OnSkip.
 * BattleScene is run through the real scene builder, driven only by button clicks, with tags read
 * back from the game log or replayed through the BattleView cue queue. BattleCalc rules are
 * checked on a hand-built calculation of two divisions. All groups share the static
 * UserDataSet.Save and PlayerLoop, so every scene or calc test restores them in a finally block,
 * and the xUnit collections keep tests that touch these statics from running in parallel.
 */
using System.Collections.Generic;
using BattleSystem;
using CoreSystem.SoundManager;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 戦闘タグ：Encode した一行を ViewCueBase と同じく空白で分けて Decode すると同じ値に戻る
    /// </summary>
    public class BattleTagTests : FreshStart
    {
        /// <summary>
        /// Splits on every single space, so a value such as "ユニット A" can only come back whole if
        /// Encode keeps its spaces from reaching the line as separators.
        /// </summary>
        static string[] Cue(string line) { return line.Split(' '); }

        // タグ行の往復：空白・区切り文字を含む文字列、リスト、空の項目、フラグが元に戻る
        [Fact]
        public void TagCodesRoundTripThroughTheirLines()
        {
            // 行動
            var ac = new ActionCode { type = 1, locate = 7, num = 20, division = 3, mode = "Block", value = "120!", life = "Death", range = true, dawn = true, delay = 2 };
            // Two-item int lists; hp starts with 0 so a zero entry must survive and not be dropped
            // as empty.
            ac.target = new List<int> { 1, 4 };
            ac.hp = new List<int> { 0, 350 };
            // The second item holds '/', '=', ';', ',' and '%', which a key=value line could
            // mistake for separators, and the trailing "" checks that an empty last item still
            // counts, so the decoded list keeps three entries.
            ac.script = new List<string> { "ユニット A", "覚悟 しろ/=;,%", "" };
            // "K000;1.5" carries a ';' and a decimal inside a single panel entry, and only the def
            // side is filled.
            ac.panels.def = new List<string> { "J012", "K000;1.5" };
            ac.ailment = new List<string> { "H104" };
            // The encoded line starts with the verb token, and Decode is handed the whole token
            // array including that verb.
            var line = ac.Encode();
            Assert.Equal("action", Cue(line)[0]);

            var back = new ActionCode();
            back.Decode(Cue(line));
            // Comparing tuples checks all five ints in one assert, and a failure prints both
            // tuples side by side.
            Assert.Equal((1, 7, 20, 3, 2), (back.type, back.locate, back.num, back.division, back.delay));
            Assert.Equal(("Block", "120!", "Death"), (back.mode, back.value, back.life));
            Assert.Equal(ac.target, back.target);
            Assert.Equal(ac.hp, back.hp);
            Assert.Equal(ac.script, back.script);
            Assert.Equal(ac.panels.def, back.panels.def);
            // att was never set, so it must decode to an empty list and not null, since
            // Assert.Empty rejects null.
            Assert.Empty(back.panels.att);
            Assert.Equal(ac.ailment, back.ailment);
            // protect was left at its default, so the check also proves an unset flag stays false
            // after decoding.
            Assert.True(back.range && back.dawn && !back.protect);

            // ユニット・師団の状態
            var usc = new UnitSpriteCode { num = 19, dominion = 1, index = 5, legion = 2, name = "名前", job = 3, leader = true, enable = true };
            usc.hp = new List<int> { 80, 100 };
            // -1 in divine checks that negative numbers keep their sign through the line.
            usc.divine = new List<int> { 0, -1 };
            var usb = new UnitSpriteCode();
            usb.Decode(Cue(usc.Encode()));
            Assert.Equal((19, 1, 5, 2, 3, "名前"), (usb.num, usb.dominion, usb.index, usb.legion, usb.job, usb.name));
            Assert.Equal(usc.hp, usb.hp);
            Assert.Equal(usc.divine, usb.divine);
            // remake stays false because it was never set, the same check on defaults as protect
            // above.
            Assert.True(usb.leader && usb.enable && !usb.remake);

            // division and cursor are 0, which checks that zero values are written and read back
            // and not skipped.
            var uuc = new UnitUpdateCode { num = 2, locate = 2, division = 0, cursor = 0, life = "Death" };
            uuc.recovery = new List<int> { 40, 100 };
            var uub = new UnitUpdateCode();
            uub.Decode(Cue(uuc.Encode()));
            Assert.Equal((0, "Death"), (uub.cursor, uub.life));
            Assert.Equal(uuc.recovery, uub.recovery);

            var duc = new DiviUpdateCode { division = 4, att = 1 };
            // hp is already sized by the constructor; a new DiviUpdateCode decodes to six entries,
            // so index 1 and 2 exist before any Add.
            duc.hp[1] = new DiviUpdateCode.HP { loc = 1, now = 30, max = 60 };
            // A null slot is encoded as well, and on the way back it becomes an HP object with loc
            // -1 instead of null.
            duc.hp[2] = null;
            duc.recovery.Add(new DiviUpdateCode.HP { loc = 1, now = 60, max = 60 });
            duc.life[1] = "Death";
            var dub = new DiviUpdateCode();
            dub.Decode(Cue(duc.Encode()));
            Assert.Equal(6, dub.hp.Count);
            // GetHpPer for now 30 and max 60 gives 30 / 60 = 0.5, which is exact in float, so
            // direct equality works.
            Assert.Equal((1, 30, 60, 0.5f), (dub.hp[1].loc, dub.hp[1].now, dub.hp[1].max, dub.hp[1].GetHpPer));
            // The null written at index 2 comes back as a filled object whose loc is -1.
            Assert.Equal(-1, dub.hp[2].loc);
            Assert.Equal(60, dub.recovery[0].now);
            Assert.Equal("Death", dub.life[1]);
            Assert.Equal((4, 1), (dub.division, dub.att));

            // 戦場・師団プレート・戦術アイコン
            var fdc = new FieldDatacode { week = 2, time = 1, ratio = 0.25f, cutin = true };
            fdc.round = new List<int> { 2, 5 };
            // correction -5 checks a negative value inside the ';'-joined fields of one division
            // entry.
            fdc.division.Add(new FieldDatacode.Division { num = 3, icon = "u01", alignment = 2, policy = 1, force = 250, correction = -5 });
            // panelLists already holds at least two lists; only list 1 gets an entry, so list 0
            // must come back empty, not missing.
            fdc.panelLists[1].Add("D002");
            var fdb = new FieldDatacode();
            fdb.Decode(Cue(fdc.Encode()));
            Assert.Equal((2, 1, 0.25f, true), (fdb.week, fdb.time, fdb.ratio, fdb.cutin));
            Assert.Equal(fdc.round, fdb.round);
            Assert.Equal((3, "u01", 250, -5), (fdb.division[0].num, fdb.division[0].icon, fdb.division[0].force, fdb.division[0].correction));
            Assert.Empty(fdb.panelLists[0]);
            Assert.Equal("D002", fdb.panelLists[1][0]);

            // tactical has spaces between its words, the case that the plain space split would
            // break.
            var dpc = new DiviPlateCode { legion = 4, dominion = 1, name = "第1師団", tactical = "火 の 雨", level = 12 };
            var dpb = new DiviPlateCode();
            dpb.Decode(Cue(dpc.Encode()));
            Assert.Equal((4, 1, "第1師団", "火 の 雨", 12), (dpb.legion, dpb.dominion, dpb.name, dpb.tactical, dpb.level));

            var tec = new TacticsEffectIconCode { cutin = true };
            // Both icon and text carry non-ASCII text, and text also has a space.
            tec.eff.Add(new TacticsEffectIconCode.Effect { side = 1, icon = "愚", text = "愚 30" });
            var teb = new TacticsEffectIconCode();
            teb.Decode(Cue(tec.Encode()));
            Assert.Equal((1, "愚", "愚 30"), (teb.eff[0].side, teb.eff[0].icon, teb.eff[0].text));

            // カットイン・対戦パネル・台詞
            var cc = new CutinCode { divi = 4, unit = 2, id = "U010", type = 1, image = "cg.png", text = "必殺 戦術！" };
            var cb = new CutinCode();
            cb.Decode(Cue(cc.Encode()));
            Assert.Equal((4, 2, "U010", 1, "cg.png", "必殺 戦術！"), (cb.divi, cb.unit, cb.id, cb.type, cb.image, cb.text));

            var acc = new AssistCutinCode { side = 1 };
            // unit and text get the same number of entries, and one text item contains a space.
            acc.unit.AddRange(new[] { 0, 3 });
            acc.text.AddRange(new[] { "攻撃 弱体", "師団弱体" });
            var ab = new AssistCutinCode();
            ab.Decode(Cue(acc.Encode()));
            Assert.Equal(1, ab.side);
            Assert.Equal(acc.unit, ab.unit);
            Assert.Equal(acc.text, ab.text);
            // 一人だけで台詞も声も空：ユニットごとに一つずつ戻る（AssistCutinControl2 が image と text を同じ数だけ読む）
            var one = new AssistCutinCode { side = 1 };
            // voice and text are empty strings; the next assert needs exactly one of each back, so
            // empty items of a one-element list must not vanish.
            one.id.Add("u008"); one.image.Add("unitresource@bfs008:bf008"); one.voice.Add(""); one.text.Add("");
            var ob = new AssistCutinCode();
            ob.Decode(Cue(one.Encode()));
            Assert.Equal((1, 1, 1), (ob.image.Count, ob.voice.Count, ob.text.Count));

            var vpc = new VersusPanelCode { side = 1, cutin = true };
            // The first unit fills every list and has a spaced unique; the second sets only job
            // and unique.
            vpc.units.Add(new VersusPanelCode.VsUnitInfo { job = 2, hp = new List<int> { 5, 9 }, status = new List<int> { 1, 2, 3, 4 }, unique = "A B" });
            vpc.units.Add(new VersusPanelCode.VsUnitInfo { job = 0, unique = "C" });
            var vb = new VersusPanelCode();
            vb.Decode(Cue(vpc.Encode()));
            Assert.Equal(2, vb.units.Count);
            Assert.Equal(vpc.units[0].status, vb.units[0].status);
            Assert.Equal(("A B", "C"), (vb.units[0].unique, vb.units[1].unique));
            // hp of the second unit was never set and must decode as an empty list.
            Assert.Empty(vb.units[1].hp);

            // lines mixes ';' and a space, and voice is the plain word "none".
            var sc = new ScriptCode { side = 2, name = "語り手", lines = "一行目;二行目 です", voice = "none", end = true };
            var sb = new ScriptCode();
            sb.Decode(Cue(sc.Encode()));
            Assert.Equal((2, "語り手", "一行目;二行目 です", "none", true), (sb.side, sb.name, sb.lines, sb.voice, sb.end));

            // A trailing empty line in script must keep the list at three items.
            var es = new EncountScript { num = 21, script = new List<string> { "勇者", "いくぞ！ 皆の者", "" } };
            var eb = new EncountScript();
            eb.Decode(Cue(es.Encode()));
            Assert.Equal(21, eb.num);
            Assert.Equal(es.script, eb.script);

            var gc = new GeographicCode { field = 13, name = "平原" };
            var gb = new GeographicCode();
            gb.Decode(Cue(gc.Encode()));
            Assert.Equal((13, "平原"), (gb.field, gb.name));

            // 戦闘結果・最終結果
            var rc = new ResultCode { result = 1200, damage = 300, exp = 45, score = 12, gold = 7, image = 0, text = "勝利", trehun = 3, side = 0, unique = "勇者", comment = "やった;勝った" };
            // reward ends in 0, so a trailing zero is kept.
            rc.reward = new List<int> { 1, 2, 3, 4, 0 };
            rc.equips.Add("E001");
            // Duplicate ids are kept in order; the materials list is not a set.
            rc.materials.AddRange(new[] { "M01", "M01" });
            var rb = new ResultCode();
            rb.Decode(Cue(rc.Encode()));
            Assert.Equal((1200, 300, 45, 12, 7, 3), (rb.result, rb.damage, rb.exp, rb.score, rb.gold, rb.trehun));
            Assert.Equal(rc.reward, rb.reward);
            Assert.Equal(rc.materials, rb.materials);
            Assert.Equal(("勝利", "勇者", "やった;勝った"), (rb.text, rb.unique, rb.comment));

            var fp = new FinalResultPaymentCode { battles = 2, clash = 1 };
            // payment is pre-sized, so index 5 can be written on a fresh code and read back on the
            // decoded one.
            fp.payment[5] = 999;
            var fpb = new FinalResultPaymentCode();
            fpb.Decode(Cue(fp.Encode()));
            Assert.Equal((2, 1, 999), (fpb.battles, fpb.clash, fpb.payment[5]));

            // field holds rich-text markup with '<', '>', '#' and '/', and invader has a space.
            var fb = new FinalResultBattleCode { index = 1, side = 1, field = "<color＝#ffff7f>平原</color>", invader = "第1 師団", result = -1 };
            var div = new FinalResultBattleCode.Divisions { name = "第2師団", damage = 10, hp = 30, percent = 0.75f };
            // icon has at least two slots; only slot 0 is set, and slot 1 must decode as "".
            div.icon[0] = "u01*";
            fb.players.Add(div);
            var fbb = new FinalResultBattleCode();
            fbb.Decode(Cue(fb.Encode()));
            Assert.Equal((1, 1, -1, "第1 師団"), (fbb.index, fbb.side, fbb.result, fbb.invader));
            Assert.Equal(fb.field, fbb.field);
            // enemys was never filled and decodes to an empty list.
            Assert.Empty(fbb.enemys);
            Assert.Equal(("第2師団", 0.75f, "u01*", ""), (fbb.players[0].name, fbb.players[0].percent, fbb.players[0].icon[0], fbb.players[0].icon[1]));

            var ft = new FinalResultTreasureCode { id = "I01", count = 3, name = "鉄 の 剣" };
            var ftb = new FinalResultTreasureCode();
            ftb.Decode(Cue(ft.Encode()));
            Assert.Equal(("I01", 3, "鉄 の 剣"), (ftb.id, ftb.count, ftb.name));
        }
    }

    /// <summary>
    /// 戦闘演出の待ち：条件が成り立つ間・秒数まで・OnSkip まで
    /// </summary>
    [Collection("PlayerLoop")]
    public class BattleWaitTests : FreshStart
    {
        /// <summary>
        /// Sits in the PlayerLoop collection because it advances PlayerLoop frames, which other
        /// tests also drive.
        /// </summary>
        [Fact]
        public void SkipWaitsEndOnConditionTimeOrSkip()
        {
            bool hold = true;
            // With -1 seconds the test expects waiting to follow only the function: true while
            // hold is true, false as soon as it flips.
            var w = new WaitForSecondsSkipFunc(-1f, () => hold);
            Assert.True(w.keepWaiting);
            hold = false;
            Assert.False(w.keepWaiting);

            // The function always returns true, so only elapsed time can end this wait; five
            // frames must cover 0.05 seconds of PlayerLoop time.
            var t = new WaitForSecondsSkipFunc(0.05f, () => true);
            Assert.True(t.keepWaiting);
            for (int i = 0; i < 5; i++) UnityEngine.PlayerLoop.Frame();
            Assert.False(t.keepWaiting);

            WaitForSecondsSkipEvent handle = null;
            // The constructor stores itself into handle through the ref, which hands the caller
            // the object to call OnSkip on later.
            var e = new WaitForSecondsSkipEvent(-1f, ref handle);
            Assert.Same(e, handle);
            Assert.True(e.keepWaiting);
            // OnSkip ends the wait even with no time limit and no condition.
            handle.OnSkip();
            Assert.False(e.keepWaiting);
        }
    }
}

namespace Game.Tests
{
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;
    using DataSet;

    /// <summary>
    /// BattleScene の直起動（師団 10 対 16・戦場 13）：BattleControl の全ラウンドを Player の場面で回し、
    /// 計算の結果がタグを通って画面の部品に出る
    /// </summary>
    [Collection("PlayerLoop")]
    public class BattleRunTests : FreshStart
    {
        /// <summary>
        /// Looks up the root object by name, then the child by path, where names such as
        /// "menuButtons[0]" are literal object names; a missing object fails with a
        /// NullReferenceException.
        /// </summary>
        static Button At(string root, string path) { return GameObject.Find(root).transform.Find(path).GetComponent<Button>(); }

        static void Load(string scene)
        {
            // The builder set here builds the scene's objects during Load; Unload swaps in one
            // that builds nothing.
            SceneManager.sceneBuilder = Player.SceneBuilder.Build;
            SceneManager.Load(scene, LoadSceneMode.Single);
        }

        // 場面を閉じて（BattleCalc などの物を残さず）空のゲームに戻す
        static void Unload()
        {
            // Loading "Empty" in Single mode replaces the battle scene, and the no-op builder
            // keeps it from building anything.
            SceneManager.sceneBuilder = s => true;
            SceneManager.Load("Empty", LoadSceneMode.Single);
            // One frame lets the replaced scene's objects be torn down before the statics are
            // reset.
            PlayerLoop.Frame();
            SceneManager.sceneBuilder = null;
            // Resets the static save data and enemy divisions so the next test starts from a new
            // game.
            UserDataSet.Save = new UserDataSet();
            UserDataSet.enemyDivisions = null;
        }

        /// <summary>直起動(種 7)の戦闘を、画面のクリック（演出の待ちを進める next、コマンド入力の戦闘開始）だけで終わりまで進める：
        /// 戦闘前の会話、敵軍の戦術（カットインと戦術効果アイコン）、ユニットの死亡とリバイブ、全滅での決着と戦闘後の会話、結果画面。
        /// タグはゲームの開発用ログ（OptionDecoder が書く "Tag Encoded"）から読む</summary>
        [Fact]
        public void DirectStartReachesEveryPhaseAndEndsByAWipeOut()
        {
            // Seed 7 fixes every Random roll, so the run always goes through the talk, tactic,
            // death, revive and wipe-out phases asserted below.
            UnityEngine.Random.InitState(7);
            UserDataSet.Save = new UserDataSet();
            UserDataSet.enemyDivisions = null;
            // The loop ends once countBattle moves past this value, which is the sign that the
            // battle finished.
            int battles = UserDataSet.Save.gameData.countBattle;
            // GameLog captures the development log; using disposes it even when an assert throws.
            using var log = new GameLog();
            Load("BattleScene");
            try
            {
                // next advances the presentation waits; start is the first menu button, used as
                // the battle-start command.
                Button next = At("BattleControl", "next"), start = At("BattleUiHandler", "menuButtons[0]");
                ResultControl result = Object.FindObjectOfType<ResultControl>();
                BattleUiHandler ui = Object.FindObjectOfType<BattleUiHandler>();
                BattleCalc calc = Object.FindObjectOfType<BattleCalc>();
                TacticsEffectControl icons = Object.FindObjectOfType<TacticsEffectControl>();
                // Collects each name plate and line pair in the format 名前「台詞, so the assert can
                // match "妖魔「人間どもめ".
                var talk = new HashSet<string>();
                bool closed = false, aimed = false, iconShown = false;
                // 20000 frames caps a run that never finishes; the count check stops as soon as
                // the battle is counted.
                for (int f = 0; f < 20000 && UserDataSet.Save.gameData.countBattle == battles; f++)
                {
                    PlayerLoop.Frame();
                    ScriptControl script = Object.FindObjectOfType<ScriptControl>();
                    // The script window exists only while a line is shown, so it is read every
                    // frame before the clicks are skipped.
                    if (script != null) talk.Add(script.namePlate.text + "「" + script.lines.GetComponent<Text>().text);
                    iconShown |= icons.effects.Count > 0;
                    // Clicks happen on every tenth frame only, which leaves frames between clicks
                    // for the presentation to move on.
                    if (f % 10 != 0) continue;
                    next.onClick.Invoke();                          // 演出の待ちを進めるクリック
                    // ButtonStatus true means command input is open; aimed makes the target click
                    // happen only on the first command turn.
                    if (ui.ButtonStatus && !aimed)                   // 最初のコマンド入力：敵ユニット(20)のパネルをクリックして目標に
                    {
                        aimed = true;
                        // Clicks the button on enemy unit panel STE20, which must put unit 20
                        // first in the player's target list.
                        At("MainPanelControl", "unitStatusParent[3]/STE20/button").onClick.Invoke();
                        Assert.Equal(20, calc.Player2EnemyTargetList[0]);
                    }
                    if (ui.ButtonStatus) start.onClick.Invoke();     // コマンド入力：戦闘開始
                    // Closes the result view once; closed stops repeated Close calls on later
                    // frames.
                    if (result.isViewStart && !closed) { closed = true; result.Close(); }
                }
                // Exactly one battle was counted, so the loop did not time out and did not run
                // twice.
                Assert.Equal(battles + 1, UserDataSet.Save.gameData.countBattle);
                List<string[]> tags = log.Tags();
                // Local helpers filter the logged tags by verb, decode script lines, and test for
                // a fire icon on side 1.
                List<string[]> Tags(string verb) { return tags.FindAll(t => t[0] == verb); }
                string Lines(string[] t) { var c = new ScriptCode(); c.Decode(t); return c.lines; }
                bool FireIcon(string[] t) { var c = new TacticsEffectIconCode(); c.Decode(t); return c.eff.Exists(e => e.side == 1 && e.icon == "炎"); }

                // 会話：敵軍師団（div016）の script 番の戦闘開始時の台詞が流れ、窓に出る
                Assert.Equal(new[] { "援護します", "人間どもめ" }, Tags("script").GetRange(0, 2).ConvertAll(Lines));
                Assert.Contains("妖魔「人間どもめ", talk);
                // 戦術：敵軍の師団のフォースが戦術のコスト分減り、使用者のカットインと戦術効果アイコンが出る
                DivisionData enemy = calc.BTL_Enemy[0];
                // Written as 150 minus 100: the enemy division's force after paying the tactic
                // cost, as the comment above states.
                Assert.Equal(150 - 100, enemy.force);
                CutinCode cutin = new CutinCode();
                cutin.Decode(Tags("cutin")[0]);
                Assert.Equal(("u009", "燃え尽きよ"), (cutin.id, cutin.text));
                Assert.Contains(Tags("tacticsIcons"), FireIcon);
                Assert.True(iconShown);
                // 戦術の Ｒ終了(TCS200) がそのラウンドを終える（theWorld）。カイの毒化攻撃で毒が付き、ラウンドの終わりに HP を削る
                Assert.Contains("tag[theWorld]", log.ToString());
                // IndexOf > 0 skips the verb at index 0, and the token must equal "ailment=H103"
                // exactly, so any extra item in that field would fail to match.
                Assert.Contains(Tags("action"), t => System.Array.IndexOf(t, "ailment=H103") > 0);
                Assert.Contains("毒化ダメージ:", log.ToString());
                // 戦術で倒れた自軍のユニットを同じ師団のリバイブ（スキル値 50）が半分の HP で起こす
                ActionCode revived = new ActionCode();
                // Picks the first action whose life token is Recovery, the revive described above.
                revived.Decode(tags.Find(t => t[0] == "action" && System.Array.IndexOf(t, "life=Recovery") > 0));
                // Integer division: for a max HP of 101 the revived unit must show 50.
                Assert.Equal(revived.hp[1] / 2, revived.hp[0]);
                // 通常攻撃でユニットが倒れ、自軍が全滅して完敗：敵軍は生き残り、戦闘後の会話（敗北時）と結果画面
                Assert.Contains(Tags("action"), t => System.Array.IndexOf(t, "life=Death") > 0 && System.Array.IndexOf(t, "type=1") > 0);
                // Every player division has no living unit left, while the first enemy division
                // still has some.
                Assert.All(calc.BTL_Player, d => Assert.Empty(d.GetAliveUnitData()));
                Assert.NotEmpty(enemy.GetAliveUnitData());
                Assert.Equal((int)ResultCode.Result.Fail2, UserDataSet.Save.gameData.battleData.result);
                // The last script tag logged is the closing line of the defeat talk.
                Assert.Equal("脆いものよ", Lines(Tags("script")[Tags("script").Count - 1]));
                // true also searches inactive children, since the value panel may be hidden.
                ResultValueControl values = result.GetComponentInChildren<ResultValueControl>(true);
                Assert.Equal(result.resultCode.text, values.markText.text);
            }
            finally { Unload(); }
        }

        /// <summary>直起動(種 7)の戦闘をコマンド入力まで進め、BattleExec が作った通常攻撃と勝利の結果のタグを BattleView で再生：
        /// 対戦パネル・ダメージ数字・ユニットの HP・結果画面の経験値と戦利品に、タグの値が出る</summary>
        [Fact]
        public void RecordedAttackAndResultTagsShowTheirValues()
        {
            UnityEngine.Random.InitState(7);
            // Fills the item table, which the loot roll draws from.
            UserDataSet.Save.itemData.Set(LDItemDataSet.Instance); // 新しいゲームの所持品表（戦利品の抽選が引く）
            // Saves the frame step and runs at 0.1 seconds per frame so timed waits finish in
            // fewer frames; the finally block puts the old step back.
            float step = PlayerLoop.step;
            PlayerLoop.step = 0.1f;
            Load("BattleScene");
            try
            {
                Button next = At("BattleControl", "next");
                BattleUiHandler ui = Object.FindObjectOfType<BattleUiHandler>();
                // Advances until command input opens, clicking next every tenth frame, with a cap
                // of 5000 frames.
                for (int f = 0; f < 5000 && !ui.ButtonStatus; f++)
                {
                    PlayerLoop.Frame();
                    if (f % 10 == 0) next.onClick.Invoke();
                }
                Assert.True(ui.ButtonStatus);
                // With BattleControl off no more rounds are run, so only the tags queued below are
                // shown.
                Object.FindObjectOfType<BattleControl>().enabled = false; // ここからはビューだけ

                // 記録：自軍先頭のユニットが敵軍先頭のユニットを通常攻撃し、勝利で終わる
                BattleCalc calc = Object.FindObjectOfType<BattleCalc>();
                BattleExec exec = Object.FindObjectOfType<BattleExec>();
                // Takes the first enabled division with units on each side and, below, the first
                // living unit of each.
                DivisionData adi = calc.BTL_Player.Find(d => d.ENABLE && d.CheckUnit() > 0), ddi = calc.BTL_Enemy.Find(d => d.ENABLE && d.CheckUnit() > 0);
                UnitData att = adi.GetAliveUnitData()[0], def = ddi.GetAliveUnitData()[0];
                // SkillExecAttack returns the tag lines for one attack; the copy lets the result
                // tags be appended.
                var tags = new List<string>(exec.SkillExecAttack(adi, ddi, att, new List<UnitData> { def }, false));
                // Sets every enemy unit's HP to 0 so the result tag describes a finished win.
                foreach (DivisionData d in calc.BTL_Enemy) foreach (UnitData u in d.GetUnitData()) u.hp.SetNow0();
                UserDataSet.Save.gameData.battleData.result = (int)ResultCode.Result.Win2;
                var rc = new ResultCode();
                // CreateResultTag fills rc through ref, so its exp and equips can be checked
                // against the screen later.
                tags.AddRange(exec.CreateResultTag(ref rc));
                // Fixes the exact verb order of the attack and result tags; tags[0] and tags[2]
                // are read by position further down.
                Assert.Equal(new[] { "vsPanel", "action", "action", "unitUpdate", "unitUpdate", "diviUpdate", "diviUpdate", "result" }, tags.ConvertAll(t => t.Split(' ')[0]));

                BattleView view = Object.FindObjectOfType<BattleView>();
                bool done = false;
                var numbers = new HashSet<string>();
                foreach (string t in tags) view.AddCue(t);
                // ExecCue plays the queued cues and calls the callback once the queue is done.
                view.ExecCue(() => done = true);
                ResultControl result = Object.FindObjectOfType<ResultControl>();
                // Waits for both the queue end and the start of the result view, with a cap of
                // 3000 frames.
                for (int f = 0; f < 3000 && !(done && result.isViewStart); f++)
                {
                    PlayerLoop.Frame();
                    // Damage numbers appear only for a short time, so their texts are collected on
                    // every frame.
                    foreach (DamageView dv in Object.FindObjectsOfType<DamageView>()) numbers.Add(dv.GetComponent<TMPro.TextMeshProUGUI>().text);
                    if (f % 10 == 0) next.onClick.Invoke();
                }
                Assert.True(done && result.isViewStart);
                // Extra frames let the result screen fill in its values.
                for (int f = 0; f < 100; f++) PlayerLoop.Frame();

                // 対戦パネル：攻撃側と防御側の名前と攻撃前の HP
                VersusPanelCode vpc = new VersusPanelCode();
                vpc.Decode(tags[0].Split(' '));
                VersusPanelControl versus = Object.FindObjectOfType<VersusPanelControl>();
                Assert.Equal((att.unique, def.unique), (versus.unique[0].text, versus.unique[1].text));
                // Index 1 is the defender's panel, which shows the HP taken from the vsPanel tag,
                // from before the attack.
                Assert.Equal(vpc.units[1].hp[0].ToString(), versus.hpText[1].text);
                // 防御側の action：ダメージ数字と、unitUpdate が HP 表示に残り HP を出す
                ActionCode ac = new ActionCode();
                ac.Decode(tags[2].Split(' '));
                // A trailing "!" marks a critical in the tag value; the shown number is compared
                // without it.
                Assert.Contains(ac.value.TrimEnd('!'), numbers);
                UnitStatusControl status = Object.FindObjectOfType<MainPanelControl>().statusUnitPanels[ac.num].GetComponent<UnitStatusControl>();
                // Each number is right-aligned to four characters: 35 and 120 give "  35/ 120".
                Assert.Equal(string.Format("{0,4}/{1,4}", ac.hp[0], ac.hp[1]), status.hpText.text);
                // 結果：勝利・経験値・戦利品
                ResultValueControl values = result.GetComponentInChildren<ResultValueControl>(true);
                // "+0" prints a plus sign for positive values, so 45 shows as "+45".
                Assert.Equal(("勝利", rc.exp.ToString("+0")), (values.markText.text, values.expText.text));
                Assert.True(rc.exp > 0);
                // Maps the equip ids to item names, skipping ids that are not in the item table.
                List<string> loot = rc.equips.FindAll(id => UserDataSet.itemDataSet.Exists(a => a.id == id)).ConvertAll(id => UserDataSet.itemDataSet.Find(a => a.id == id).name);
                Assert.NotEmpty(loot);
                // The names shown on the result items, kept only where they are loot and in screen
                // order, must equal the loot list in its own order.
                Assert.Equal(loot, new List<ResultItemControl>(result.GetComponentsInChildren<ResultItemControl>(true)).ConvertAll(a => a.itemName.text).FindAll(loot.Contains));
            }
            finally { PlayerLoop.step = step; Unload(); }
        }

        static void Click(string path)
        {
            // Splits on the first '/' only, so the rest of the path can keep its slashes for
            // transform.Find.
            string[] parts = path.Split(new[] { '/' }, 2);
            GameObject go = GameObject.Find(parts[0]).transform.Find(parts[1]).gameObject;
            // Sends a pointer click through the EventSystem, which reaches pointer-click handlers
            // rather than only a Button's onClick.
            UnityEngine.EventSystems.ExecuteEvents.Execute(go, new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
        }

        /// <summary>記録した field タグを BattleView のキューで再生：戦場パネルに出る。知らない動詞は BattleView が読み飛ばし、後のタグとキュー終了の通知は続く</summary>
        [Fact]
        public void RecordedTagsReachThePanelsAndAnUnknownVerbIsSkipped()
        {
            UserDataSet.Save = new UserDataSet();
            Load("BattleScene");
            try
            {
                // The battle loop is off, so only the two queued cues change the screen.
                Object.FindObjectOfType<BattleControl>().enabled = false; // 戦闘ループは回さず、ビューだけ
                PlayerLoop.Frame();
                BattleView view = Object.FindObjectOfType<BattleView>();
                bool done = false;
                // An unknown verb is queued first, so the field cue after it shows that playback
                // goes on past it.
                view.AddCue("unknownVerb side=0");
                // round=2/5 fills the two round texts, wall=0/1000 shows as "1,000", and
                // ratio=0.25 is shown as 25.00% on side 0 and 75.00% on side 1.
                view.AddCue("field round=2/5 week=0 time=0 ratio=0.25 barrier=30/0 wall=0/1000 barrierDamage=0/0/0/0/0/0 division=0;008;0;0;0;0/3;008;0;0;2;0 panelLists=; cutin=0");
                view.ExecCue(() => done = true);
                // A cap of 120 frames; done becomes true only when the whole queue has finished.
                for (int i = 0; i < 120 && !done; i++) PlayerLoop.Frame();
                Assert.True(done);
                FieldPanelControl field = Object.FindObjectOfType<FieldPanelControl>();
                Assert.Equal(("2", "5"), (field.round[0].text, field.round[1].text));
                Assert.Equal(("30", "1,000"), (field.barrier[0].text, field.wall[1].text));
                Assert.Equal(("75.00%", "25.00%"), (field.powerRatioText[1].text, field.powerRatioText[0].text));
            }
            finally { Unload(); }
        }
    }
}

namespace Game.Tests
{
    using DataSet;
    using UnityEngine;

    /// <summary>
    /// 戦闘の規則：反撃の可否、全滅判定、勝敗の判定（BattleCalc）
    /// </summary>
    [Collection("UserDataSet")]
    public class BattleRuleTests : FreshStart
    {
        // 自軍 1 師団・敵軍 1 師団（各 2 人）を battleDivision の 0 番と 3 番に置いた計算
        static BattleCalc NewCalc(GameObject go)
        {
            // Each calc starts from a new save, so unit and division lists begin empty.
            UserDataSet.Save = new UserDataSet();
            BattleCalc calc = go.AddComponent<BattleCalc>();
            calc.battleDivision = new List<DivisionData>();
            // The side split at 3 and the d % 3 check take three divisions per side, so only
            // divisions 0 and 3 get units.
            for (int d = 0; d < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE * 2; d++)
            {
                int side = d < 3 ? 0 : 1;
                var div = new DivisionData { index = d, dominion = side, leader = 0, enable = true };
                if (d % 3 == 0)
                    for (int i = 0; i < 2; i++)
                    {
                        var list = side == 0 ? UserDataSet.Save.unitData.player : UserDataSet.Save.unitData.enemy;
                        // Uses the first two unit definitions; the list count at that moment
                        // becomes the unit's index.
                        UnitData ud = new UnitData(LDUnitDataSet.Instance[i], list.Count);
                        // Clearing skills means only the skills and work values a test sets affect
                        // the rolls and checks.
                        ud.skills.Clear();
                        ud.hp.Full();
                        list.Add(ud);
                        // divs holds indexes into the side's unit list, which is why the index is
                        // taken right after Add.
                        div.divs[i] = list.Count - 1;
                    }
                (side == 0 ? UserDataSet.Save.divisions.player : UserDataSet.Save.divisions.enemy).Add(div);
                calc.battleDivision.Add(div);
            }
            return calc;
        }

        [Fact]
        public void CounterIsLostToAilmentsAndDimensionSlash()
        {
            var go = new GameObject(DataSetDef.STR_BATTLECALC);
            try
            {
                BattleCalc calc = NewCalc(go);
                // adi, att, ddi and def are the fields CheckCounter reads; they are set directly
                // with no round running.
                calc.adi = calc.battleDivision[0]; calc.att = calc.adi.unit[0];
                calc.ddi = calc.battleDivision[3]; calc.def = calc.ddi.unit[0];
                // With no ailments or skills a counter is allowed, which is the baseline for the
                // two cases below.
                Assert.True(calc.CheckCounter());

                calc.def.work.CalcH106[0] = 1; // 防御側が魅了
                Assert.False(calc.CheckCounter());
                // Charm is cleared again so the next case tests only the skill.
                calc.def.work.CalcH106[0] = 0;

                calc.att.skills.AddSkillsId("I016", true, calc.att, new List<UnitData> { calc.att }); // 攻撃側が次元斬撃
                Assert.False(calc.CheckCounter());
            }
            finally { Object.Destroy(go); UserDataSet.Save = new UserDataSet(); }
        }

        [Fact]
        public void InitiativeOrdersEveryLivingUnitOfBothSidesByValue()
        {
            var go = new GameObject(DataSetDef.STR_BATTLECALC);
            try
            {
                BattleCalc calc = NewCalc(go);
                // Values go to units in order: division 0 gets 30 and 75, division 3 gets 50 and
                // 10.
                int[] values = { 30, 75, 50, 10 };
                List<UnitData> units = new List<UnitData>(calc.battleDivision[0].GetUnitData());
                units.AddRange(calc.battleDivision[3].GetUnitData());
                for (int i = 0; i < units.Count; i++) units[i].work.initiative = values[i];
                // The unit holding 10 is down, so only three entries remain.
                units[3].hp.SetNow0(); // 倒れたユニットは並ばない

                calc.GetInitiative();
                // Sorted high to low: 75 from side 0, 50 from side 1, 30 from side 0.
                Assert.Equal(new List<int> { 75, 50, 30 }, calc.initiativeList.ConvertAll(a => a.value));
                Assert.Equal(new List<int> { 0, 1, 0 }, calc.initiativeList.ConvertAll(a => a.side));
            }
            finally { Object.Destroy(go); UserDataSet.Save = new UserDataSet(); }
        }

        [Fact]
        public void PoisonAttackPoisonsUnlessTheDivisionCuresIt()
        {
            var go = new GameObject(DataSetDef.STR_BATTLECALC);
            try
            {
                BattleCalc calc = NewCalc(go);
                DivisionData divTo = calc.battleDivision[3];
                UnitData from = calc.battleDivision[0].unit[0], to = divTo.unit[0];
                from.work.CalcH003[0] = 3; // 毒化攻撃
                // Each call builds a new result list sized to the ailment tag count, filled with
                // "", so one call leaves nothing behind for the next; the test reads slot 1.
                List<string> Hit()
                {
                    var panelAtt = new List<string>(); var panelDef = new List<string>();
                    var ret = DataSetDef.SetInitialize<string>(DataSetDef.STR_TAGAILMENT.Count, "");
                    return calc.SetAilmentBefore(ret, 0, from, to, divTo, 0, ref panelAtt, ref panelDef);
                }

                // The defending division's cure is on, so the poison attack leaves slot 1 empty.
                divTo.work.CalcG001[0] = 1; // 師団の解毒治療：付かない
                Assert.Equal("", Hit()[1]);
                divTo.work.CalcG001[0] = 0;
                Assert.Equal("H103", Hit()[1]); // 毒
                // Without the cure, H103 is added to the target's active skills as well as to the
                // tag.
                Assert.True(to.skills.skills.GetSkillIdActiveCount("H103") > 0);
            }
            finally { Object.Destroy(go); UserDataSet.Save = new UserDataSet(); }
        }

        // 次の UnityEngine.Random.Range(0, 100) が want を満たす種を入れる
        static void SeedRoll(System.Func<int, bool> want)
        {
            // Tries seeds from 0 upward until the first roll satisfies want; with no such seed the
            // loop would never end.
            for (int s = 0; ; s++)
            {
                Random.InitState(s);
                // Seeds again with the same value so the next Range call in the code under test
                // gives the roll just checked.
                if (want(Random.Range(0, 100))) { Random.InitState(s); return; }
            }
        }

        /// <summary>通常攻撃(SkillExecAttack)：必殺率は期待値を 5～50 に収めた値、必殺はダメージを増やし「!」付きで出る。回避は回避スキル持ちの攻撃だけを受け流し、ダメージも反撃も無い</summary>
        [Fact]
        public void CriticalChanceRaisesDamageAndEvadeTurnsTheAttackAside()
        {
            var go = new GameObject(DataSetDef.STR_BATTLECALC);
            try
            {
                BattleCalc calc = NewCalc(go);
                BattleExec exec = go.AddComponent<BattleExec>();
                DivisionData adi = calc.battleDivision[0], ddi = calc.battleDivision[3];
                UnitData att = adi.unit[0], def = ddi.unit[0];
                // Each attack starts from full HP and new per-round work, so every call is
                // measured on its own.
                ActionCode Attack()
                {
                    att.hp.Full(); def.hp.Full();
                    att.work.BattleDamagesInit(); def.work.BattleDamagesInit(); // ラウンドごとのパネル
                    List<string> tags = exec.SkillExecAttack(adi, ddi, att, new List<UnitData> { def }, false);
                    ActionCode ac = new ActionCode();
                    // Decodes the action tag carrying type=1, and its hp[0] must match the
                    // defender's HP after the attack.
                    ac.Decode(tags.Find(t => t.StartsWith("action ") && t.Contains(" type=1")).Split(' '));
                    Assert.Equal(def.HP, ac.hp[0]);
                    return ac;
                }

                att.work.CalcI014[0] = 100;      // 必殺増加：率は上限 50
                // A roll from 30 to 49 is expected to crit only if the rate really sits at the 50
                // cap.
                SeedRoll(r => r >= 30 && r < 50);
                ActionCode crit = Attack();
                Assert.EndsWith("!", crit.value);
                // criticalDamageUP holds the bonus percent of the critical hit, which must be at
                // least 50.
                int up = att.work.criticalDamageUP;
                Assert.True(up >= 50);
                // A roll of 50 or more is above the cap, so this attack is not critical and the
                // bonus is back at 0.
                SeedRoll(r => r >= 50);
                ActionCode normal = Attack();
                Assert.Equal(0, att.work.criticalDamageUP);
                int dmg = int.Parse(normal.value), cdmg = int.Parse(crit.value.TrimEnd('!'));
                Assert.Equal("Hit", normal.mode);
                // Allows for integer rounding: with dmg 40 and up 50 the critical damage must be
                // between 59 and 61.
                Assert.InRange(cdmg, (int)(dmg * (1 + up / 100d)) - 1, (int)((dmg + 1) * (1 + up / 100d)));
                // HP was full before the normal attack, so the defender's HP is its max minus the
                // damage shown.
                Assert.Equal(def.MAXHP - dmg, def.HP);

                att.work.CalcI014[0] = 0;
                def.work.CalcJ025_[0] = 100;     // 防御側の必殺耐性：率は下限 5
                // A roll below 5 still crits, so the rate is held at the floor of 5.
                SeedRoll(r => r < 5);
                Assert.EndsWith("!", Attack().value);
                SeedRoll(r => r >= 5);
                Assert.DoesNotContain("!", Attack().value);

                def.work.CalcJ013_[0] = 100;     // 回避値 100：回避スキルの無い攻撃には効かない
                // Evade 100 has no effect on an attack whose attacker has no evadable skill.
                Assert.Equal("Hit", Attack().mode);
                att.skills.AddSkillsId("I012", true, att, new List<UnitData> { att }); // 攻撃側が遠隔攻撃
                ActionCode evade = Attack();
                Assert.Equal("Evade", evade.mode);
                // Neither side lost HP, so the evaded attack caused no damage and no counter.
                Assert.Equal((def.MAXHP, att.MAXHP), (def.HP, att.HP)); // ダメージも反撃も無い
                def.work.CalcJ013_[0] = 0;
                // With the evade value back at 0 the same attack is no longer evaded.
                Assert.NotEqual("Evade", Attack().mode);
            }
            finally { Object.Destroy(go); UserDataSet.Save = new UserDataSet(); }
        }

        /// <summary>属性補正：戦術の属性と防御側の神格が同じなら -75、対立なら +50（回復は逆）、戦術ダメージがその順に並ぶ。職相性は勝つ職だけ 1.5 倍</summary>
        [Fact]
        public void AttributeAndJobPairsRaiseOrLowerDamage()
        {
            var go = new GameObject(DataSetDef.STR_BATTLECALC);
            try
            {
                BattleCalc calc = NewCalc(go);
                DivisionData ddi = calc.battleDivision[3];
                UnitData att = calc.battleDivision[0].unit[0], def = ddi.unit[0];
                UserDataSet.Save.divisionField[1].wall = 0;
                // Sets the defender's divine list and returns the correction for the given
                // attribute.
                int Correction(DataSetDef.ENUM_EFFECT_ATTRIBUTE atr, params int[] divine)
                {
                    def.divine = new List<int>(divine);
                    return calc.GetAttackCorrection(atr, def);
                }
                // Same element gives -75, opposed gives +50, and an unrelated pair gives 0.
                Assert.Equal(-75, Correction(DataSetDef.ENUM_EFFECT_ATTRIBUTE.火, (int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.火, -1));
                Assert.Equal(50, Correction(DataSetDef.ENUM_EFFECT_ATTRIBUTE.火, (int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.水, -1));
                Assert.Equal(50, Correction(DataSetDef.ENUM_EFFECT_ATTRIBUTE.光, (int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.闇, -1));
                Assert.Equal(0, Correction(DataSetDef.ENUM_EFFECT_ATTRIBUTE.火, (int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.風, -1));
                // Two divines add up: -75 for 風 matching plus 50 for 土 opposing gives -25.
                Assert.Equal(-25, Correction(DataSetDef.ENUM_EFFECT_ATTRIBUTE.風, (int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.風, (int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.土));
                def.divine = new List<int> { (int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.風, -1 };
                // Recovery runs the other way: 土 against a 風 divine gives -75.
                Assert.Equal(-75, calc.GetRecoveryCorrection(DataSetDef.ENUM_EFFECT_ATTRIBUTE.土, def));

                int Tactics(params int[] divine)
                {
                    def.divine = new List<int>(divine);
                    return calc.GetTacticsDamage(att, ddi, def, "火", 100);
                }
                // One 火 tactic of power 100 against three divine settings; damage must rise from
                // same, to none, to opposed.
                int same = Tactics((int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.火, -1), none = Tactics(-1, -1), other = Tactics((int)DataSetDef.ENUM_EFFECT_ATTRIBUTE.水, -1);
                Assert.True(same < none && none < other, same + " < " + none + " < " + other);

                // 職相性：ランサー(u001)はブレイダー(u000)に 1.5 倍、逆向きは 1 倍
                UnitData lancer = ddi.unit[1];
                var panel = new List<string>();
                // The lancer against the blader gives 100 × 1.5 = 150 and adds panel V002.
                Assert.Equal(150d, (double)lancer.BTL_JobCorrect(att, (DOUBLE)100d, ref panel));
                Assert.Equal(new List<string> { "V002" }, panel);
                // The reverse pairing leaves 100 unchanged.
                Assert.Equal(100d, (double)att.BTL_JobCorrect(lancer, (DOUBLE)100d, ref panel));
            }
            finally { Object.Destroy(go); UserDataSet.Save = new UserDataSet(); }
        }

        /// <summary>地形補正：戦場の種族別効果（平原：男 +10・人 -10）を足した百分率。先陣(J023)では有利な効果だけ。能力値にその率が掛かる</summary>
        [Fact]
        public void TerrainCorrectionFollowsTheFieldAndTheTribe()
        {
            var go = new GameObject(DataSetDef.STR_BATTLECALC);
            try
            {
                BattleCalc calc = NewCalc(go);
                UnitData man = calc.battleDivision[0].unit[0], woman = calc.battleDivision[0].unit[1]; // 男人・女人
                // Field -1 is no field, so the rate stays at 100.
                UserDataSet.Save.gameData.battleData.battleField = -1;
                Assert.Equal(100, man.GetGeographEffect(false));
                UserDataSet.Save.gameData.battleData.battleField = 0;  // 平原
                // On the plains the man gets +10 as male and -10 as human, 100 in total; with true
                // only the favourable +10 counts, 110.
                Assert.Equal((100, 110), (man.GetGeographEffect(false), man.GetGeographEffect(true)));
                // The woman only gets the human -10, so 90, and with true the penalty drops out,
                // 100.
                Assert.Equal((90, 100), (woman.GetGeographEffect(false), woman.GetGeographEffect(true)));
            }
            finally { Object.Destroy(go); UserDataSet.Save = new UserDataSet(); }
        }

        [Fact]
        public void WinSkipAndRetreatSetTheResultAndAWipedSideEndsTheBattle()
        {
            var go = new GameObject(DataSetDef.STR_BATTLECALC);
            try
            {
                BattleCalc calc = NewCalc(go);
                // Both sides have living units, so the battle is not over.
                Assert.False(calc.CheckAllDeath());

                // CheckResult returns 3 for a retreat and -3 for a skip win.
                Assert.Equal(3, calc.CheckResult(DataSetDef.ENUM_RESULT.撤退));
                Assert.Equal(-3, calc.CheckResult(DataSetDef.ENUM_RESULT.skip勝利));
                foreach (UnitData ud in calc.battleDivision[3].GetUnitData()) ud.hp.SetNow0(); // 敵師団が全滅
                // Once every unit of enemy division 3 is down, that side is wiped out and
                // CheckAllDeath reports the end.
                Assert.True(calc.CheckAllDeath());
            }
            finally { Object.Destroy(go); UserDataSet.Save = new UserDataSet(); }
        }
    }
}
