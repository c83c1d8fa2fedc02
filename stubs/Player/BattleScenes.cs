// Stand-in for the saved battle scenes (BattleScene, BattleSelecter): their root objects and what the scene file
// puts on the objects the components reference (counts of the lists, components at paths, prefabs). Data only.
// Counts the code only bounds are chosen here: 36 unit slots (6 divisions x 6), 6 divisions, 2 sides.
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BattleSystem;

namespace Player
{
    static class BattleScenes
    {
        public static readonly object[] Battle =
        {
            typeof(CoreSystem.RootManager.GameStarter), typeof(BattleControl), typeof(BattleView), typeof(BattleUiHandler),
            new Program.On(DataSetDef.STR_BATTLECALC, typeof(BattleCalc), typeof(BattleExec)),
            typeof(MainPanelControl), typeof(FieldPanelControl), typeof(EncountPanelControl), typeof(UnitSpriteControl), typeof(ResultControl),
            // 自動戦闘表示・メニュー
            new Program.Holds("BattleControl/auto", typeof(Image)),
            new Program.Holds("BattleControl/auto/Text", typeof(TextMeshProUGUI)),
            new Program.Many("BattleUiHandler.menuButtons", 5, typeof(Button)),
            // 画面クリックで演出の待ちを進める（BattleControl.OnNext）
            new Program.Holds("BattleControl/next", typeof(Button)),
            new Program.Calls("BattleControl/next.onClick", "BattleControl", typeof(BattleControl), "OnNext"),
            // コマンド入力：戦闘開始・勝利スキップ（MENUs[4]：難度 2 以上で隠れる）
            new Program.Calls("BattleUiHandler/menuButtons[0].onClick", "BattleUiHandler", typeof(BattleUiHandler), "BattleStart"),
            new Program.Holds("BattleUiHandler/menuButtons[4]", typeof(CoreSystem.Expander.ButtonExpander)),
            new Program.Calls("BattleUiHandler/menuButtons[4].onClick", "BattleUiHandler", typeof(BattleUiHandler), "WinSkip"),
            new Program.Holds("BattleView/fadePanel", typeof(Image)),
            new Program.Holds("BattleView/mainCamera", typeof(Camera), typeof(PostEffectMonoTone)),
            // 背景
            new Program.Holds("BattleView/Scenery", typeof(StageData)),
            new Program.Holds("BattleView/Scenery/Scenery", typeof(SpriteRenderer)),
            // 開戦・夜戦プレート
            new Program.Holds("BattleView/WarfarePanle", typeof(Image)),
            new Program.Many("BattleView.warfarePanleImages", 6),
            new Program.Holds("BattleView/encountExplosion", typeof(ParticleSystem)),
            // 攻撃・待機の台詞ボード（プレハブ）
            new Program.Holds("BattleView/attackerBoardPrefab", typeof(AttackScript)) { prefab = true },
            // ユニットステータス（自軍・敵軍のプレハブ、36 枠）
            new Program.Many("MainPanelControl.unitStatusParent", 6),
            new Program.Many("MainPanelControl.statusUnitPrefab", 2, typeof(UnitStatusControl)) { prefab = true },
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[{0}].jobImage", 7) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[{0}].divineImage", 8) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[{0}].divine", 2, typeof(Image)) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[{0}].status", 4, typeof(TextMeshProUGUI)) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusUnitPrefab[{0}].target", 6, typeof(Image)) { each = 2 },
            new Program.Holds("MainPanelControl/prefabs/statusUnitPrefab[{0}]/button", typeof(Button)) { each = 2 },
            // コマンド入力：敵ユニットのパネルをクリックして攻撃目標にする
            new Program.Calls("MainPanelControl/prefabs/statusUnitPrefab[1]/button.onClick", "MainPanelControl/prefabs/statusUnitPrefab[1]", typeof(UnitStatusControl), "OnPushEnemyPanel"),
            new Program.Many("MainPanelControl.statusUnitPanels", 36) { blank = true },
            // 師団プレート・師団ステータス（自軍・敵軍・空き のプレハブ、6 師団）
            new Program.Holds("MainPanelControl/diviNamePrefab", typeof(DivisionPlateControl)),
            new Program.Many("MainPanelControl.divisionNamePanels", 6) { blank = true },
            new Program.Many("MainPanelControl.statusDiviPanels", 6) { blank = true },
            new Program.Many("MainPanelControl.statusDiviPrefab", 3, typeof(DivisionStatusController)) { prefab = true },
            new Program.Many("MainPanelControl/prefabs/statusDiviPrefab[{0}].units", 6, typeof(Image), typeof(Button)) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusDiviPrefab[{0}].leader", 6, typeof(Image)) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusDiviPrefab[{0}].hpGaugePersonal", 6, typeof(Image)) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusDiviPrefab[{0}].cursor", 6, typeof(Image)) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusDiviPrefab[{0}].status", 4, typeof(TextMeshProUGUI)) { each = 2 },
            new Program.Many("MainPanelControl/prefabs/statusDiviPrefab[{0}].motion", 6) { each = 2, blank = true },
            new Program.Many("MainPanelControl.divisionStatusParent", 2),
            new Program.Many("MainPanelControl.targetCursor", 6, typeof(Image)),
            new Program.Many("MainPanelControl.diviTargetPosX", 6), new Program.Many("MainPanelControl.diviTargetPosY", 3),
            new Program.Many("MainPanelControl.divisionStatusTarget", 6, typeof(Image)),
            new Program.Many("MainPanelControl.fieldDivisionIconPanel", 6),
            // 戦場パネル（ラウンド・曜日・時間帯・戦力比・バリア・城壁、6 師団の士気とアイコン）
            new Program.Many("FieldPanelControl.round", 2, typeof(TextMeshProUGUI)),
            new Program.Many("FieldPanelControl.weekImage", 7), new Program.Many("FieldPanelControl.timeImage", 4),
            new Program.Many("FieldPanelControl.policyImage", 8), new Program.Many("FieldPanelControl.alignmentImage", 8),
            new Program.Many("FieldPanelControl.powerRatioText", 2, typeof(TextMeshProUGUI)),
            new Program.Many("FieldPanelControl.barrier", 2, typeof(TextMeshProUGUI)), new Program.Many("FieldPanelControl.wall", 2, typeof(TextMeshProUGUI)),
            new Program.Many("FieldPanelControl.forceText", 6, typeof(TextMeshProUGUI)), new Program.Many("FieldPanelControl.forceCorrection", 6, typeof(TextMeshProUGUI)),
            new Program.Many("FieldPanelControl.forceGauge", 6, typeof(Image)),
            new Program.Many("FieldPanelControl.diviIcon", 6, typeof(Image), typeof(Button)),
            new Program.Many("FieldPanelControl.policy", 6, typeof(Image), typeof(Button)), new Program.Many("FieldPanelControl.alignment", 6, typeof(Image), typeof(Button)),
            new Program.Many("FieldPanelControl.damagePrefab", 6, typeof(TextMeshProUGUI)),
            new Program.Many("FieldPanelControl.panelLocations", 6),
            new Program.Many("TacticsEffectControl.sideParent", 2),
            // 方針・陣形ウィンドウ（自軍・敵軍のプレハブ）
            new Program.Many("StanceInterfaceControl.stancePrefab", 2, typeof(StanceDivisionControl)) { prefab = true },
            new Program.Many("StanceInterfaceControl.stanceParent", 2),
            new Program.Many("StanceInterfaceControl/prefabs/stancePrefab[{0}].icons", 6, typeof(Image)) { each = 2 },
            new Program.Many("StanceInterfaceControl/prefabs/stancePrefab[{0}].icon", 2, typeof(Image)) { each = 2 },
            new Program.Many("StanceInterfaceControl/prefabs/stancePrefab[{0}].lavel", 2, typeof(TextMeshProUGUI)) { each = 2 },
            new Program.Many("StanceInterfaceControl/prefabs/stancePrefab[{0}].comment", 2, typeof(TextMeshProUGUI)) { each = 2 },
            new Program.Many("StanceInterfaceControl/prefabs/stancePrefab[{0}].policyImage", 8) { each = 2 },
            new Program.Many("StanceInterfaceControl/prefabs/stancePrefab[{0}].alignmentImage", 8) { each = 2 },
            // アシストカットイン（左右 2 枠：BattleControl と BattleView が同じものを持つ）
            new Program.Many("BattleControl.assist", 2, typeof(AssistCutinControl2)) { at = "./AssistCutin/{0}" },
            new Program.Many("BattleView.ctrlAssist2", 2, typeof(AssistCutinControl2)) { at = "./AssistCutin/{0}" },
            new Program.Many("AssistCutin/{0}.images", 3, typeof(Image)) { each = 2 },
            new Program.Many("AssistCutin/{0}.texts", 3, typeof(TextMeshProUGUI)) { each = 2 },
            new Program.Many("AssistCutin/{0}.laser", 1, typeof(RawImage)) { each = 2 },
            new Program.Holds("AssistCutin/{0}/title", typeof(Text), typeof(TypefaceAnimator), typeof(TypefaceAnimator)) { each = 2 },
            new Program.Holds("AssistCutin/{0}/cutinBG", typeof(RawImage), typeof(UVScroll)) { each = 2 },
            // 立ち絵（待機・戦闘、36 枠）：目印 6 点（Beacon）、数値・スキルパネルのプレハブ（共有）
            new Program.Many("UnitSpriteControl.standby", 36, typeof(UnitMotionControl)),
            new Program.Many("UnitSpriteControl.battles", 36, typeof(UnitMotionControl)),
            new Program.Many("UnitSpriteControl.shederMaterialList", 10),
            new Program.Many("UnitSpriteControl.StandbyDrawArea", 2), new Program.Many("UnitSpriteControl.BattleDrawArea", 2),
            // 対戦パネル（攻撃側・防御側の 2 人）
            new Program.Many("VersusPanelControl.vsPanelSprite", 2), new Program.Many("VersusPanelControl.jobSprite", 7),
            new Program.Many("VersusPanelControl.job", 2, typeof(Image)), new Program.Many("VersusPanelControl.hpGauge", 2, typeof(Image)),
            new Program.Many("VersusPanelControl.hpText", 2, typeof(TextMeshProUGUI)), new Program.Many("VersusPanelControl.status", 8, typeof(TextMeshProUGUI)),
            new Program.Many("VersusPanelControl.unique", 2, typeof(TextMeshProUGUI)),
            // 戦闘結果（結果値・戦利品・ユニット のウィンドウ、閉じるボタン）
            new Program.Holds("ResultControl/resultWindow", typeof(ResultValueControl)),
            new Program.Holds("ResultControl/itmeWindow", typeof(ResultRewardControl)),
            // 戦利品の行（装備・素材のプレハブ）と装備種別のアイコン（種別 0..17）
            new Program.Prefab("ResultControl/itmeWindow.equipPrefab", "equip", typeof(ResultItemControl)),
            new Program.Prefab("ResultControl/itmeWindow.materialPrefab", "material", typeof(ResultItemControl)),
            new Program.Many("ResultControl/itmeWindow.icons", 18),
            new Program.Holds("ResultControl/unitWindow", typeof(ResultUnitControl)),
            new Program.Holds("ResultControl/FadePanel", typeof(Image)),
            new Program.Many("ResultControl/resultWindow.rewardText", 5, typeof(TextMeshProUGUI)),
            new Program.Many("ResultControl/resultWindow.markImage", 6),
            new Program.Holds("ResultControl/close", typeof(Button)),
            new Program.Calls("ResultControl/close.onClick", "ResultControl", typeof(ResultControl), "Close"),
            new Program.Many("UnitSpriteControl.commonPrefab", 3) { prefab = true },
            new Program.Many("UnitSpriteControl/standby[{0}].guideBeacons", 6) { each = 36 },
            new Program.Many("UnitSpriteControl/battles[{0}].guideBeacons", 6) { each = 36 },
            new Program.Many("UnitSpriteControl/standby[{0}].damageTextPrefab", 3, typeof(TextMeshProUGUI), typeof(DamageView)) { each = 36, prefab = true, at = "./UnitSpriteControl/prefabs/damageText{0}" },
            new Program.Holds("UnitSpriteControl/standby[{0}]/skillPanelPrefab", typeof(Image), typeof(PlateView)) { each = 36, prefab = true },
            new Program.Holds("UnitSpriteControl/battles[{0}]/skillPanelPrefab", typeof(Image), typeof(PlateView)) { each = 36, prefab = true },
            new Program.Many("UnitSpriteControl/battles[{0}].damageTextPrefab", 3, typeof(TextMeshProUGUI), typeof(DamageView)) { each = 36, prefab = true, at = "./UnitSpriteControl/prefabs/damageText{0}" },
            // 状態異常の表示（UnitMotionControl.SetAilment の 12 種：H103..H115、共有のプレハブ）
            new Program.Many("UnitSpriteControl/standby[{0}].ailmentPrefab", 12) { each = 36, prefab = true, at = "./UnitSpriteControl/prefabs/ailment{0}" },
            new Program.Many("UnitSpriteControl/battles[{0}].ailmentPrefab", 12) { each = 36, prefab = true, at = "./UnitSpriteControl/prefabs/ailment{0}" },
            // テストツール（直起動の戦闘で表示）：タグテスト（effTest：エフェクトテスト、damTest：ダメージテスト＝行動タグ 0:通常 1:カットイン）、
            // エフェクトテストのパネル（EffectTestController の物：エフェクト選択・効果範囲・表示位置・自動再生・再生・戻る、タグ選択とリピート・ソート）
            new Program.Refers("TagTestController.effectTestPanel", "EffectTestController"),
            new Program.Calls("TagTestController/effTest.onClick", "TagTestController", typeof(TagTestController), "OnEffectTestButton"),
            new Program.Calls("TagTestController/damTest.onClick", "TagTestController", typeof(TagTestController), "OnDamageTestButton"),
            new Program.Calls("TagTestController/damageTestPanel/normal", typeof(BattleControl), "ActionTagTest") { arg = 0 },
            new Program.Calls("TagTestController/damageTestPanel/cutin", typeof(BattleControl), "ActionTagTest") { arg = 1 },
            new Program.Calls("TagTestController/damageTestPanel/return", typeof(TagTestController), "OnDamageTestReturn"),
            new Program.Holds("EffectTestController/effectSelecter", typeof(Dropdown), typeof(EffectSelect)),
            new Program.Calls("EffectTestController/effectSelecter.onValueChanged", "EffectTestController", typeof(EffectTestController), "OnValueChanged"),
            new Program.Many("EffectTestController.rangeTarget", 5, typeof(Toggle)), new Program.Many("EffectTestController.displayType", 2, typeof(Toggle)),
            new Program.Calls("EffectTestController/play", typeof(EffectTestController), "OnPlayEffect"),
            new Program.Calls("EffectTestController/return", typeof(TagTestController), "OnEffectTestReturn"),
            new Program.Holds("EffectTestController/effectTag", typeof(Dropdown), typeof(EffectTagSelect), typeof(DropdownCallback)),
            new Program.Refers("EffectTestController/effectTag.effectSelecter", "EffectTestController/effectSelecter"),
            new Program.Calls("EffectTestController/effectTag.onValueChanged", "EffectTestController/effectTag", typeof(EffectTagSelect), "OnValueChanged"),
            new Program.Holds("EffectTestController/effectTag/repeat/Text", typeof(Text)), new Program.Holds("EffectTestController/effectTag/sort/Text", typeof(Text)),
            new Program.Calls("EffectTestController/effectTag/repeat", typeof(DropdownCallback), "OnRepeat"),
            new Program.Calls("EffectTestController/effectTag/sort", typeof(DropdownCallback), "OnSort"),
            // ---- 戦闘の各局面：戦闘会話・戦術効果アイコン・戦術カットイン・死亡したユニットのモノクロ表示 ----
            // 戦闘会話のウィンドウ（BattleView.battleScript の ScriptControl：左右の立ち絵、名前、一字ずつ出る台詞）
            new Program.Holds("BattleView/battleScript", typeof(ScriptControl)),
            new Program.Many("BattleView/battleScript.image", 2, typeof(Image)),
            new Program.Holds("BattleView/battleScript/lines", typeof(Text), typeof(TypefaceAnimator)),
            // 戦術効果アイコン（プレハブ：アイコンと説明文）と、効果名ごとのアイコン画像（TacticsEffectControl.icons の 27 種）
            new Program.Prefab("TacticsEffectControl.TacticsEffectPrefab", "tacticsEffect", typeof(TacticsEffectIconControl)),
            new Program.Many("TacticsEffectControl.images", 27),
            // 戦術カットイン（CutinControl：ユニットの立ち絵と台詞、一枚絵と文、タイトル、背景の流れ、レーザー）
            new Program.Holds("CutinControl/image", typeof(Image)),
            new Program.Holds("CutinControl/text", typeof(TextMeshProUGUI)),
            new Program.Holds("CutinControl/title", typeof(Text), typeof(TypefaceAnimator), typeof(TypefaceAnimator)),
            new Program.Holds("CutinControl/cutinBG", typeof(RawImage), typeof(UVScroll)),
            new Program.Many("CutinControl.laser", 1, typeof(RawImage)),
            new Program.Holds("CutinControl/cutinGrp", typeof(Image)),
            new Program.Holds("CutinControl/text2", typeof(Text), typeof(TypefaceAnimator), typeof(TypefaceAnimator)),
            new Program.Holds("CutinControl/particle", typeof(ParticleSystem)),
            // 死亡したユニットの立ち絵・アイコンに掛けるマテリアル（[0] モノクロ、[1] カード用）
            new Program.Many("MainPanelControl.materials", 2),
            // --- 敵の攻撃（エンカウント戦闘） ---
            // エンカウントパネル（自軍・敵軍の攻・防・速・知、総 HP、軍旗と軍名（勢力 14）、6 師団の戦術名とチェック）
            new Program.Many("EncountPanelControl.statusTexts", 8, typeof(TextMeshProUGUI)),
            new Program.Many("EncountPanelControl.hp", 2, typeof(Image)), new Program.Many("EncountPanelControl.hpText", 2, typeof(TextMeshProUGUI)),
            new Program.Many("EncountPanelControl.flags", 2, typeof(Image)), new Program.Many("EncountPanelControl.flagsImageList", 14),
            new Program.Many("EncountPanelControl.dominion", 2, typeof(TextMeshProUGUI)),
            new Program.Many("EncountPanelControl.tacticalSkillNames", 6, typeof(TextMeshProUGUI)), new Program.Many("EncountPanelControl.tacticalSkillCheckMarks", 6, typeof(Image)),
            // 待機ユニットの台詞の目印（UnitMotionControl.Start が子 "SkillPanel" を探す）
            new Program.Holds("UnitSpriteControl/standby[{0}]/SkillPanel") { each = 36 },
            // --- コマンド入力のメニュー（[0] 戦闘開始 [1] 撤退 [2] 戦術 [3] ステータス切替 [4] 勝利スキップ）、設定・スキル情報のボタン ---
            new Program.Holds("BattleUiHandler/menuButtons[1]", typeof(CoreSystem.Expander.ButtonExpander)),
            new Program.Calls("BattleUiHandler/menuButtons[1].onClick", "BattleUiHandler", typeof(BattleUiHandler), "Escape"),
            new Program.Calls("BattleUiHandler/menuButtons[2].onClick", "BattleUiHandler", typeof(BattleUiHandler), "OpenTactical"),
            new Program.Calls("BattleUiHandler/menuButtons[3].onClick", "BattleUiHandler", typeof(BattleUiHandler), "Status"),
            new Program.Holds("BattleUiHandler/Option", typeof(Button)),
            new Program.Calls("BattleUiHandler/Option.onClick", "BattleUiHandler", typeof(BattleUiHandler), "Option"),
            new Program.Holds("BattleUiHandler/Information", typeof(Button)),
            new Program.Calls("BattleUiHandler/Information.onClick", "SkillInformationControl", typeof(SkillInformationControl), "View"),
            // 自動戦闘中の表示：クリックで自動戦闘を止める（BattleControl.OnClick）
            new Program.Holds("BattleControl/auto", typeof(Button)),
            new Program.Calls("BattleControl/auto.onClick", "BattleControl", typeof(BattleControl), "OnClick"),
            // 設定画面（OptionControl：戦闘の設定ごとの部品はそのクラスの SetComponent）
            typeof(CoreSystem.Expander.OptionControl),
            // スライダーの幅：待ちの秒数（waitTime は演出の時間の倍率、1 が書かれた速さ）は 0..2、statusMode は 0（ユニット）..1（師団）、script は 0（出す）..1
            new Program.Sets("OptionControl/panel/clickWait.maxValue", 2f), new Program.Sets("OptionControl/panel/waitTime.maxValue", 2f),
            new Program.Sets("OptionControl/panel/tooltip.maxValue", 2f),
            new Program.Sets("OptionControl/panel/statusMode.maxValue", (float)BattleView.STATUS_MODE_DIVISION),
            new Program.Sets("OptionControl/panel/script.maxValue", 1f),
            // 戦術選択パネル：行（6）のクリックでその戦術を設定して閉じる
            typeof(CoreSystem.Expander.TacticalInterfaceControl),
            Each(6, i => new Program.Calls("TacticalInterfaceControl/Window/row" + i + ".onClick", "TacticalInterfaceControl", typeof(CoreSystem.Expander.TacticalInterfaceControl), "OnSelect")),
            Each(6, i => new Program.Calls("TacticalInterfaceControl/Window/row" + i + ".onClick", "BattleUiHandler", typeof(BattleUiHandler), "CloseTactical")),
            // ツールチップ（プレハブ）と、ユニット・師団のパネルに乗る／離れる（EventTrigger）
            new Program.Prefab("MainPanelControl.toolTipPrefab", "toolTip", typeof(TooltipControl)),
            Each(2, s => new Program.Calls("MainPanelControl/prefabs/statusUnitPrefab[" + s + "]/button.PointerEnter", "MainPanelControl/prefabs/statusUnitPrefab[" + s + "]", typeof(UnitStatusControl), "OnEnterPanel")),
            Each(2, s => new Program.Calls("MainPanelControl/prefabs/statusUnitPrefab[" + s + "]/button.PointerExit", "MainPanelControl/prefabs/statusUnitPrefab[" + s + "]", typeof(UnitStatusControl), "OnExitPanel")),
            Each(12, i => new Program.Calls("MainPanelControl/prefabs/statusDiviPrefab[" + i / 6 + "]/units[" + i % 6 + "].PointerEnter", "MainPanelControl/prefabs/statusDiviPrefab[" + i / 6 + "]", typeof(DivisionStatusController), "OnEnterPanel") { arg = i % 6 }),
            Each(12, i => new Program.Calls("MainPanelControl/prefabs/statusDiviPrefab[" + i / 6 + "]/units[" + i % 6 + "].PointerExit", "MainPanelControl/prefabs/statusDiviPrefab[" + i / 6 + "]", typeof(DivisionStatusController), "OnExitPanel") { arg = i % 6 }),
            // スキル情報の窓：両軍の選んだ師団（切替アイコン 2 組 x 6）のスキル、師団の選択ボタン（6）、地形補正（13）、閉じる
            typeof(SkillInformationControl),
            new Program.Many("SkillInformationControl.iconSwitch", 2, typeof(DivisionSwitchController)),
            new Program.Many("SkillInformationControl/iconSwitch[{0}].icons", 6, typeof(Image)) { each = 2 },
            new Program.Many("SkillInformationControl.textAreaPlayers", 2, typeof(TextMeshProUGUI)),
            new Program.Many("SkillInformationControl.textAreaEnemys", 2, typeof(TextMeshProUGUI)),
            new Program.Many("SkillInformationControl.selsectButtons", 6, typeof(Button)),
            Each(6, d => new Program.Calls("SkillInformationControl/selsectButtons[" + d + "].onClick", "SkillInformationControl", typeof(SkillInformationControl), "SelsectDivision") { arg = d }),
            new Program.Many("SkillInformationControl.TerrainCorrection", 13, typeof(TextMeshProUGUI)),
            new Program.Holds("SkillInformationControl/Window/close", typeof(Button)),
            new Program.Calls("SkillInformationControl/Window/close.onClick", "SkillInformationControl", typeof(SkillInformationControl), "Close"),
            new Program.Calls("SkillInformationControl/Window/close.onClick", "BattleUiHandler", typeof(BattleUiHandler), "CloseInformation"),
            // ユニット情報カード（パネルに乗ると出る）：神格 2、装備 2 枠、絵の表（神格 8・職 7・方針 8・陣形 8、装備と親は 32）
            new Program.Many("UnitInformationCardControl.divine", 2, typeof(Image)), new Program.Many("UnitInformationCardControl.divineImage", 8),
            new Program.Many("UnitInformationCardControl.jobImage", 7), new Program.Many("UnitInformationCardControl.equipImage", 32),
            new Program.Many("UnitInformationCardControl.equips", 2, typeof(Image)), new Program.Many("UnitInformationCardControl.equipText", 2, typeof(TextMeshProUGUI)),
            new Program.Many("UnitInformationCardControl.policyImage", 8), new Program.Many("UnitInformationCardControl.alignmentImage", 8),
            new Program.Many("UnitInformationCardControl.parentIcons", 32),
            // 戦闘のカメラは立ち絵の面から離れて置かれ（Unity の既定の位置）、数値・スキルパネルの親は画面（1280 x 720）の大きさ
            new Program.Sets("BattleView/mainCamera.localPosition", new Vector3(0f, 1f, -10f)),
            new Program.Sets("BattleView/damageParent.sizeDelta", new Vector2(1280f, 720f)),
            new Program.Sets("BattleView/variousParent.sizeDelta", new Vector2(1280f, 720f)),
        };

        /// <summary>Entries for the indexes 0 .. count-1.</summary>
        static object[] Each(int count, System.Func<int, object> entry)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, count), entry));
        }

        public static readonly object[] Selecter =
        {
            typeof(CoreSystem.RootManager.GameStarter), typeof(BattleSelecter),
            // 自軍・敵軍の師団選択（ドロップダウン：選ぶと DivisionSelecter.OnValueChanged）、各 3 師団の表示とアシスト
            new Program.Many("BattleSelecter.divisionSelector", 2, typeof(Dropdown), typeof(DivisionSelecter)),
            new Program.Refers("BattleSelecter.player", "BattleSelecter/divisionSelector[0]"),
            new Program.Refers("BattleSelecter.enemy", "BattleSelecter/divisionSelector[1]"),
            new Program.Sets("BattleSelecter/divisionSelector[1].side", (int)CDef.BattlePosition.Enemy),
            new Program.Many("BattleSelecter/divisionSelector[{0}].diviText", 3, typeof(Text)) { each = 2 },
            new Program.Many("BattleSelecter/divisionSelector[{0}].assistSelect", 3, typeof(Dropdown)) { each = 2 },
            new Program.Many("BattleSelecter/divisionSelector[{0}].assistUse", 3, typeof(Toggle)) { each = 2 },
            new Program.Calls("BattleSelecter/divisionSelector[0].onValueChanged", "BattleSelecter/divisionSelector[0]", typeof(DivisionSelecter), "OnValueChanged"),
            new Program.Calls("BattleSelecter/divisionSelector[1].onValueChanged", "BattleSelecter/divisionSelector[1]", typeof(DivisionSelecter), "OnValueChanged"),
            // アシスト：自軍は師団ごとのドロップダウン（AssistSelectValue）、敵軍は師団ごとの使用の切替（AssistSelectEnemy）、引数は師団の枠
            Each(6, i => new Program.Calls("BattleSelecter/divisionSelector[" + i / 3 + "]/assistSelect[" + i % 3 + "].onValueChanged", "BattleSelecter/divisionSelector[" + i / 3 + "]", typeof(DivisionSelecter), "AssistSelectValue") { arg = i % 3 }),
            Each(6, i => new Program.Calls("BattleSelecter/divisionSelector[" + i / 3 + "]/assistUse[" + i % 3 + "].onValueChanged", "BattleSelecter/divisionSelector[" + i / 3 + "]", typeof(DivisionSelecter), "AssistSelectEnemy") { arg = i % 3 }),
            // 一覧の絞り込み：軍団番号のスライダー（0..12：dominions の番号）とテスト軍のみの切替、どちらも一覧を作り直す
            Each(2, s => new Program.Sets("BattleSelecter/divisionSelector[" + s + "]/armyNumbers.maxValue", 12f)),
            Each(2, s => new Program.Calls("BattleSelecter/divisionSelector[" + s + "]/armyNumbers.onValueChanged", "BattleSelecter/divisionSelector[" + s + "]", typeof(DivisionSelecter), "OnChangeArmyNumber")),
            Each(2, s => new Program.Calls("BattleSelecter/divisionSelector[" + s + "]/testDivisionOnly.onValueChanged", "BattleSelecter/divisionSelector[" + s + "]", typeof(DivisionSelecter), "Start")),
            new Program.Many("BattleSelecter.playerData", 3, typeof(Text)), new Program.Many("BattleSelecter.enemyData", 3, typeof(Text)),
            new Program.Holds("BattleSelecter/addPlayerLevel/Placeholder", typeof(Text)), new Program.Holds("BattleSelecter/addEnemyLevel/Placeholder", typeof(Text)),
            // 戦場選択（ドロップダウン：選ぶと FieldSelecter.OnValueChanged）
            new Program.Holds("BattleSelecter/field", typeof(Dropdown), typeof(FieldSelecter)),
            new Program.Refers("BattleSelecter.fieldSelector", "BattleSelecter/field"),
            new Program.Calls("BattleSelecter/field.onValueChanged", "BattleSelecter/field", typeof(FieldSelecter), "OnValueChanged"),
            // 戦闘開始ボタン
            new Program.Calls("BattleSelecter/StartButton.onClick", "BattleSelecter", typeof(BattleSelecter), "BattleStart"),
            // 戦闘の設定：難易度・狂化度・曜日・時間帯のスライダー（各値の上限まで）、エンカウント切替、
            // レベル補正の入力（入力の終わりで反映）、HP 全回復ボタン
            new Program.Sets("BattleSelecter/difficulty.maxValue", DataSetDef.MAX_DIFFICULTY),
            new Program.Sets("BattleSelecter/berserk.maxValue", DataSetDef.MAX_DIFFICULTY2),
            new Program.Sets("BattleSelecter/week.maxValue", DataSetDef.MAX_WEEK),
            new Program.Sets("BattleSelecter/time.maxValue", DataSetDef.MAX_TIME),
            new Program.Calls("BattleSelecter/difficulty.onValueChanged", "BattleSelecter", typeof(BattleSelecter), "OnChangeDifficulty"),
            new Program.Calls("BattleSelecter/berserk.onValueChanged", "BattleSelecter", typeof(BattleSelecter), "OnChangeBerserk"),
            new Program.Calls("BattleSelecter/week.onValueChanged", "BattleSelecter", typeof(BattleSelecter), "OnChangeWeek"),
            new Program.Calls("BattleSelecter/time.onValueChanged", "BattleSelecter", typeof(BattleSelecter), "OnChangTime"),
            new Program.Calls("BattleSelecter/encount.onValueChanged", "BattleSelecter", typeof(BattleSelecter), "OnChangeEncount"),
            new Program.Calls("BattleSelecter/addPlayerLevel.onEndEdit", "BattleSelecter", typeof(BattleSelecter), "OnAddPlayerLevel"),
            new Program.Calls("BattleSelecter/addEnemyLevel.onEndEdit", "BattleSelecter", typeof(BattleSelecter), "OnAddEnemyLevel"),
            new Program.Calls("BattleSelecter/hpFull", typeof(BattleSelecter), "HpFullSet"),
        };
    }
}
