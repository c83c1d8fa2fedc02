/*
 * Runs the map scene's division-assignment panel. It keeps working lists for the player: up to
 * three selected divisions (dvTmp), a pool of candidates (lstTmp) and header rows for the towns
 * that feed that pool (lstTmpp). It keeps matching lists for the enemy side. SetTemp,
 * SetTempBattle or SetTempList fill the player lists. AddDivision and RemoveDivision move entries
 * between the selection and the pool, and both refresh _playerList. ApplyDivision commits the
 * selection to the selected town, optionally loads the leader's voice, and then queues map motion
 * cues and waits for them. ApplyDivisionBattle writes the selection into the battle data and
 * switches scenes. A SetTemp call must run before OnOpenFirst or SwitchDivision, because those
 * only display what the lists already hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using DataSet;

namespace MapScene
{
    /// <summary>マップ師団編成関数</summary>
    public class DivStatusFunction : CoreMonoBehaviour
    {
        /// <summary>マップシーンコントロール</summary>
        [SerializeField] private MapSceneControl _mapCtr = default;
        /// <summary>キューコントロール</summary>
        [SerializeField] private MapMotionCueControl _cue = default;
        /// <summary>師団リスト</summary>
        [SerializeField][SetComponent("DivStatusCanvas/playerstatus")] private MapDivisionsListHandler _playerList = default;
        public MapDivisionsListHandler PlayerList => _playerList;
        /// <summary>師団リスト</summary>
        [SerializeField][SetComponent("DivStatusCanvas/enemystatus")] private MapDivisionsListHandler _enemyList = default;
        public MapDivisionsListHandler EnemyList => _enemyList;
        /// <summary>師団情報 左</summary>
        [SerializeField][SetComponent("StatusCanvas/divisionstatus")] private MapDivisions2Handler _divisionInfo = default;
        /// <summary>師団情報</summary>
        public MapDivisions2Handler DivisionInfo => _divisionInfo;
        /// <summary>ユニット情報 右</summary>
        [SerializeField][SetComponent("UnitInfoCanvas")] private UnitInfoHandler _unitInfo = default;
        public UnitInfoHandler UnitInfo => _unitInfo;
        /// <summary>都市情報 左</summary>
        [SerializeField][SetComponent("TownstatusCanvas")] private MapBaseInfoHandler _townInfo = default;
        public MapBaseInfoHandler TownInfo => _townInfo;
        /// <summary>都市情報 右</summary>
        [SerializeField] private MapBaseInfoHandler _townInfo2 = default;
        public MapBaseInfoHandler TownInfo2 => _townInfo2;
        /// <summary>制圧時ＳＥ</summary>
        [SerializeField] private AudioClip _HeldAudio = default;
        /// <summary>一時マップ師団データ</summary>
        List<DivisionData> dvTmp = new List<DivisionData>();
        /// <summary>一時マップ師団リスト</summary>
        List<DivisionData> lstTmp = new List<DivisionData>();
        /// <summary>一時マップ師団リストヘッド</summary>
        List<TempMapHeadData> lstTmpp = new List<TempMapHeadData>();
        /// <summary>一時マップ師団データ</summary>
        List<DivisionData> _dvTmpEn = new List<DivisionData>();
        /// <summary>一時マップ師団リスト</summary>
        List<DivisionData> _lstTmpEn = new List<DivisionData>();
        /// <summary>一時マップ師団リンク(リストヘッド)</summary>
        List<TempMapHeadData> _lstTmppEn = new List<TempMapHeadData>();
        /// <summary>一時マップリンクデータ</summary>
        public class TempMapHeadData
        {
            public int id;
            public int land;
            public string name;
            /// <summary> コンストラクタ </summary>
            public TempMapHeadData()
            {
                // The default row (id -1, land 0, empty name) is the one GetTempMapHead2 and
                // GetTempMapHead3 insert second when pl is true. Because its id is -1,
                // GetDivsMulti2 and GetDivsMulti3 treat leaders whose position is -1 as
                // candidates.
                this.id = -1;
                this.land = 0;
                this.name ="";
            }
            /// <summary> コンストラクタ </summary>
            public TempMapHeadData(int i, int l,string n="")
            {
                // GetTempMapHead2 and GetTempMapHead3 pass land -1 for the selected town's own
                // row. For linked towns they pass the int held in slot 1 of each link entry.
                this.id = i;
                this.land = l;
                this.name = n;
            }
        }

        /// <summary>開始時関数</summary>
        void Start()
        {

        }
        /// <summary>更新時関数</summary>
        void Update()
        {

        }
        /// <summary>開始時コルーチン(AddCue:PopupOpen)</summary>
        public IEnumerator OnOpen()
        {
            // 師団情報更新
            SwitchDivisionStatus();
            // Finishes in the same frame it starts. Its only effect is to hide the player list,
            // since SwitchDivisionStatus calls _playerList.OnHide.
            yield break;
        }
        /// <summary>
        /// Clears dvTmp so the player list opens with nothing selected and only the pool from the
        /// last SetTemp call. Entries cleared here are not returned to lstTmp.
        /// </summary>
        public void OnOpenFirst()
        {
            _enemyList.OnHide();
            dvTmp.Clear();
            SwitchDivision();
        }
        public void OnHideEnemy()
        {
            _enemyList.OnHide();
        }
        /// <summary>イベント中開始時実行コルーチン(Ｍｅｔｈｏｄ実行順序なし)</summary>
        public IEnumerator OnOpenEvent()
        {
            yield break;
        }
        /// <summary>
        /// Puts both lists into button mode 1 and then shows both. The enemy list shows whatever
        /// SetEnemyTemp or SetEnemyPlayerTemp last stored.
        /// </summary>
        public IEnumerator OnOpenFirstEvent()
        {
            // 一時的データクリア(基本Openはクリア)
            dvTmp.Clear();
            // マップボタン決定モードスイッチ
            _playerList.ButtomMode = 1;
            _enemyList.ButtomMode = 1;
            // 師団情報更新
            SwitchDivision();
            // 敵情報更新
            SwitchEnemyDivision();
            yield break;
        }
        /// <summary>
        /// 閉じる時コルーチン(AddCue:PopupClose)
        /// </summary>
        public IEnumerator OnClose()
        {
            // Waits a single frame before finishing.
            yield return null;
        }
        /// <summary>
        /// 閉じる時イベント中コルーチン(OnCloseEventSet)
        /// </summary>
        public IEnumerator OnCloseEvent()
        {
            // UIを次に移行させる場合、画面を隠してUIを閉じる
            OnHide();
            yield break;
        }
        /// <summary>
        /// 一時データのクリア
        /// </summary>
        public void clearTmp()
        {
            // Resets only the player-side lists. The enemy lists (_dvTmpEn, _lstTmpEn, _lstTmppEn)
            // keep their contents.
            dvTmp.Clear();
            lstTmp.Clear();
            lstTmpp.Clear();
        }
        /// <summary>
        /// ボタン操作切り替え
        /// </summary>
        public void SetButtomMode(int n)
        {
            _playerList.ButtomMode = n;
            _enemyList.ButtomMode = n;
        }
        /// <summary>
        /// プレイヤー設定のボタン操作切り替え
        /// </summary>
        public void SetButtomModePlayer(int n)
        {
            // Applies the mode to the player list only and forces the enemy list to mode 0.
            _playerList.ButtomMode = n;
            _enemyList.ButtomMode = 0;
        }
        /// <summary>
        /// 選択された中隊を設定
        /// </summary>
        public IEnumerator ApplyDivision(bool to=false)
        {
            // 現在のマップデータ収集
            MapData mp = UserDataSet.Save.mapData.UIDatas.selectTown;
            // 出陣数を一時的に収集
            mp.GetCorpsRemove(dvTmp);
            // 移動数を一時的に収集
            mp.GetCorpsMoveNew(dvTmp);
            // 更新前、中隊リストの取得
            List<DivisionData> dvs = mp.GetCorps2DivComp(dvTmp);
            // 都市リストの無効化(あらかじめ全て取得しておかないと正確なリストが出来ない)
            for (int i = 0; i < dvs.Count; i++) dvs[i].enable = false;
            // 都市ボイスＳＥ
            AudioClip se = null;
            // ボイスＩＤ取得
            UnitData leader = FunctionSet.Instance.mapvoice.GetDivisionLeader(dvs);
            // リーダーが存在していれば
            if(leader != null)
            {
                // At this point every division in dvs has already been marked disabled. When a
                // leader exists, the to flag picks the voice: GetWinVoice when to is true,
                // GetMapVoice otherwise. An empty name skips the bundle load, so se stays null and
                // no Audio cue is queued. The cues then run in this order: number drop, voice,
                // capture sound (only when to is true), position, town, lines, flags, standby.
                string bundlefile = "";
                // po:出陣時
                if (to)
                {
                    bundlefile = FunctionSet.Instance.mapvoice.GetWinVoice(leader.id, leader.loyalty);
                }
                else
                {
                    bundlefile = FunctionSet.Instance.mapvoice.GetMapVoice(leader.id, leader.loyalty);
                }
                // データが空ではない
                if (!bundlefile.IsEmpty())
                {
                    // Audioファイル名
                    string voicefile = "voiceaudio/" + bundlefile;
                    // ロード
                    yield return AssetLoad.AssetBundleMount(voicefile);
                    // ロード
                    se = AssetLoad.LoadToUnMount<AudioClip>(voicefile);
                }
            }
            // プレイヤー軍団削除
            RemovePlayerDivision(dvTmp,mp);
            // マップ師団データへ
            mp.SetCorps(dvTmp, UserDataSet.Save.divisions.player);
            // hoなら制圧済みへ
            if (to)
            {
                // 駐屯地へ
                mp.dominion = DataSetDef.PLYER_DOMINION;
                // リスト更新
                dvTmp = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div().dest;
                // リスト更新
                lstTmp = GetDivs(UserDataSet.Save.divisions.player).dest;
                // リンク更新
                lstTmpp = GetTempMapHead2(UserDataSet.Save.mapData.UIDatas.selectTown, true);
            }


            // マップ更新
            _mapCtr.OnPlayerTownUpdate(mp);
            // リストのアップデート
            _playerList.UpdateShow(dvTmp, lstTmp, lstTmpp);
            // キュークリア
            _cue.Clear();
            // 数字ドロップ
            _cue.Add(MAPMOTIONS.DropIDAll, mp.id);
            // 都市ボイスＳＥ再生待ち
            if (se != null) _cue.Add(MAPMOTIONS.Audio, se);
            // 制圧時ＳＥ再生待ち
            if (to) _cue.Add(MAPMOTIONS.Audio, _HeldAudio);
            // 常設MapControlに位置更新
            _cue.Add(MAPMOTIONS.PosUpdate, mp.id);
            // 常設MapControlに内容更新
            _cue.Add(MAPMOTIONS.TownUpdate, mp.id);
            // 常設MapControlに道更更新
            _cue.Add(MAPMOTIONS.LineUpdate);
            // 常設MapControlに旗更新
            _cue.Add(MAPMOTIONS.FlagUpdate);
            // 呼び戻し
            _cue.Add(MAPMOTIONS.Standby, mp.id);
            // 終了待ち
            yield return _cue.CueStartWait();
        }
        /// <summary>選択された中隊で戦闘に行く</summary>
        public void ApplyDivisionBattle()
        {
            // プレイヤー編成
            UserDataSet.Save.mapData.mapstate = UIMapState.battle;
            // 内戦終戦カウントダウン
            UserDataSet.Save.mapData.winCount--;
            // 現在のマップデータ収集
            UIMapData ui = UserDataSet.Save.mapData.UIDatas;
            // 中隊データの参照を解除
            for (int i = 0; i < dvTmp.Count; i++) { dvTmp[i].enable = false; }
            // 師団をマップデータに戻す
            for (int i = 0; i < 3; i++)
            {
                // Always writes all three slots. Slots with no selected division become null; for
                // example, two selected divisions fill slots 0 and 1 and clear slot 2.
                ui.selectUnit[i] = (i < dvTmp.Count) ? dvTmp[i] : null;
            }
            // バトルシーン用設定
            var d = UserDataSet.Save.gameData.battleData;
            // Day true selects geograph entry 0 and false selects entry 1, so the battlefield
            // follows the time of day.
            int time = (UserDataSet.Save.gameData.Day) ? 0 : 1;
            d.battleField = ui.selectTown.geograph[time];
            // 都市名
            d.baseName = ui.selectTown.name;
            // クリアモード
            d.mode = true;
            // 攻め側
            d.attacker = 0;
            // リストを用意
            List<int> pl = new List<int>();
            // 攻撃側
            for (int i = 0; i < dvTmp.Count; i++)
            {
                // The player side records each division's own index field, not its position in any
                // list.
                pl.Add((dvTmp[i].index));
            }
            // バトルデータへ
            d.player = pl;
            // 敵対するデータＩＤ読み込む
            List<int> el = new List<int>();
            {
                // Checks the selected town's three corps slots. Each non-empty id is looked up in
                // divisions.enemy, and the match's list position is stored. Unlike the player
                // side, this stores a list position, not an index field.
                for (int i = 0; i < 3; i++)
                {
                    // 空ではないデータ
                    if (!ui.selectTown.corps[i].IsEmpty())
                    {
                        int n = UserDataSet.Save.divisions.enemy.FindIndex(a => a.id == ui.selectTown.corps[i]);
                        // Ids with no matching enemy division are skipped, so d.enemy can hold
                        // fewer than three entries.
                        if (n != -1)
                        {
                            el.Add(n);
                        }
                    }
                }
            }
            // 敵データ軍団数初期化
            d.enemy = el;
            // Logs each side's count and its values joined by "/". For example, player values [0,
            // 2] produce "gamedata.battleData.player(2) = 0/2".
            CDebug.Logx(CDEnum.MAP, "gamedata.battleData.player({0}) = {1}"
                ,d.player.Count
                , string.Join("/", d.player.ConvertAll(a => a.ToString()).ToArray())
                );
            CDebug.Logx(CDEnum.MAP, "gamedata.battleData.enemy({0}) = {1}"
                , d.enemy.Count
                , string.Join("/", d.enemy.ConvertAll(a => a.ToString()).ToArray())
                );
            // バトルシーンへ
            CoreModalControl.Instance.RestorModalGoScene("BattleScene");
        }
        /// <summary>
        /// 配置する師団を設定
        /// </summary>
        public void SetTemp(MapData mp)
        {
            // 出陣中の中隊取得
            dvTmp = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.player).dest;
            // リスト設定
            lstTmpp = GetTempMapHead3(mp,true);
            // GetDivsMulti3 skips header row 0, the selected town. Because pl is true, row 1 is
            // the id -1 placeholder, so the pool holds leaders at position -1 plus leaders
            // stationed in the linked towns listed after it.
            lstTmp = GetDivsMulti3(UserDataSet.Save.divisions.player, lstTmpp).dest;
            // 選択情報
            _playerList.SetMapData(mp);
            // Both lists receive the same town so their button handling refers to the same
            // selection.
            _enemyList.SetMapData(mp);
        }
        /// <summary>
        /// 配置する師団を設定
        /// </summary>
        public void SetTempBattle(MapData mp)
        {
            // 出陣中の中隊取得
            dvTmp = new List<DivisionData>();
            // リスト設定
            lstTmpp = GetTempMapHead3(mp, false);
            // Nothing is preselected and pl is false, so there is no placeholder row. Candidates
            // come only from towns returned by GetEnablePlayerEnemyLinksLand that still hold a
            // counted division.
            lstTmp = GetDivsMulti3(UserDataSet.Save.divisions.player, lstTmpp).dest;
            // 選択情報
            _playerList.SetMapData(mp);
            _enemyList.SetMapData(mp);
        }
        /// <summary>
        /// 一時リストを設定
        /// </summary>
        public void SetTempList()
        {
            // 出陣中の中隊取得
            dvTmp = new List<DivisionData>();
            // リスト設定
            lstTmpp = new List<TempMapHeadData>();
            // Header rows are empty here. The pool comes entirely from _mapCtr.GetDivsEnable over
            // all player divisions.
            lstTmp = _mapCtr.GetDivsEnable(UserDataSet.Save.divisions.player).dest;
        }
        /// <summary>
        /// 国のマップ増設総数
        /// </summary>
        public List<int> GetTempMapHead(MapData mp, bool pl, bool ep=true)
        {
            // 文字列配列
            List<int> txt = new List<int>();
            // 現在のマップ
            txt.Add(mp.id);
            // プレイヤーのみリンク
            if (pl) txt.Add(-1);
            // 都市のみリンク
            // 外交でOFFに出来るかどうか
            var data = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinks(mp,ep);
            // The result begins with the selected town's id, then -1 if pl is true, then every
            // link id. For example, town 5 with pl true and links 8 and 9 gives [5, -1, 8, 9].
            for (int i = 0; i < data.Count; i++)
            {
                txt.Add(data[i].id);
            }
            // 文字列配列を返す
            return txt;
        }
        /// <summary>
        /// 国のマップ増設総数
        /// </summary>
        public List<TempMapHeadData> GetTempMapHead2(MapData mp, bool pl,bool ep=true)
        {
            // 文字列配列
            List<TempMapHeadData> txt = new List<TempMapHeadData>();
            // 現在のマップ
            txt.Add(new TempMapHeadData(mp.id,-1,mp.name));
            // プレイヤーのみリンク
            if (pl) txt.Add(new TempMapHeadData());
            // 都市のみリンク
            // 外交でOFFに出来るかどうか
            var data = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksLand(mp,ep);
            for (int i = 0; i < data.Count; i++)
            {
                // Each link entry is an object array: slot 0 holds the MapData and slot 1 holds
                // the land value as an int.
                MapData m = (MapData)data[i][0];
                // Only linked towns that are enabled and satisfy IsCorps get a row. Rows 0 and 1
                // are always present regardless.
                if (m.enabled && m.IsCorps())
                {
                    int l = (int)data[i][1];
                    txt.Add(new TempMapHeadData(m.id,l,m.name));
                }
            }
            // 文字列配列を返す
            return txt;
        }

        /// <summary>
        /// ２０１９生存リスト作成
        /// </summary>
        public List<TempMapHeadData> GetTempMapHead3(MapData mp, bool pl)
        {
            // 文字列配列
            List<TempMapHeadData> txt = new List<TempMapHeadData>();
            // 現在のマップ
            txt.Add(new TempMapHeadData(mp.id, -1, mp.name));
            // プレイヤーのみリンク
            List<object[]> data = null;
            // 派遣か否か
            if (pl)
            {
                // With pl true, the placeholder row is added and links come from
                // GetEnablePlayerEnemyLinksLand2. With pl false, there is no placeholder and links
                // come from GetEnablePlayerEnemyLinksLand with ep set to true.
                txt.Add(new TempMapHeadData());
                //すてに設置されている都市
                data = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksLand2(mp);
            }
            else
            {
                // まだ設置されていないが
                data = UserDataSet.Save.mapData.GetEnablePlayerEnemyLinksLand(mp, true);
            }
            // 都市のみリンク
            // 外交でOFFに出来るかどうか
            for (int i = 0; i < data.Count; i++)
            {
                MapData m = (MapData)data[i][0];
                // While DivHidenSwitch is false, only divisions with enable set are counted. While
                // it is true, every division the town lists is counted.
                List<DivisionData> dvs = m.GetDivisionsList();
                // 軍団数
                int dv = 0;
                // 隠れモードの時
                if (!_mapCtr.DivHidenSwitch)
                {
                    for (int j = 0; j < dvs.Count; j++)
                    {
                        if (dvs[j].enable) dv++;
                    }
                }
                else
                {
                    dv = dvs.Count;
                }
                // 生存していれば
                if (m.enabled && dv > 0)
                {
                    // A linked town gets a row only if it is enabled and its count is above zero.
                    // For example, a town whose two divisions are both disabled is dropped while
                    // DivHidenSwitch is false.
                    int l = (int)data[i][1];
                    txt.Add(new TempMapHeadData(m.id, l, m.name));
                    CDebug.Logx(CDEnum.MAP, "GetTempMapHead3= {0},{1}.{2}", m.IsCorps(), m.id, m.name);
                }
            }
            // 文字列配列を返す
            return txt;
        }

        /// <summary>
        /// 増設総数
        /// </summary>
        public List<int> GetTempMapHead(int mp)
        {
            // 文字列配列
            List<int> txt = new List<int>();
            // 個数定数
            int num = (mp % 6 > 0) ? (mp / 6) + 1 : (mp / 6) + 0;
            // 設定データをほうり込む
            for (int i = 0; i < num; i++)
            {
                // Adds one -1 per started group of six, which rounds up. For example, 13 gives 3
                // entries, 12 gives 2 and 0 gives none.
                txt.Add(-1);
            }
            // 文字列配列を返す
            return txt;
        }
        /// <summary>
        /// 師団情報更新
        /// </summary>
        public void SwitchDivision()
        {
            // Shows the current player lists with a delay argument of 0.
            _playerList.OnShow(dvTmp, lstTmp, lstTmpp, 0f);
        }
        /// <summary>師団情報更新</summary>
        public void SwitchDivisionStatus()
        {
            // Despite its name, this only hides the player list.
            _playerList.OnHide();
        }
        /// <summary>師団情報アップデート</summary>
        public void UpdateDivisionStatus()
        {
        }
        /// <summary>
        /// 敵の一時リストを設定
        /// </summary>
        public void SetEnemyTemp()
        {
            // 敵軍団数を取得
            _dvTmpEn = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.enemy).dest;
            // リスト設定
            _lstTmpEn = new List<DivisionData>();
            // 選択情報
            _lstTmppEn = new List<TempMapHeadData>();
        }
        /// <summary>評価軍団数を取得</summary>
        public int GetEnemyCount()
        {
            // Returns the count from the last SetEnemyTemp or SetEnemyPlayerTemp call. It is 0
            // before either has run, because the field starts as an empty list.
            return _dvTmpEn.Count;
        }
        /// <summary>
        /// 配置する部隊を設定(プレイヤー)
        /// </summary>
        public void SetEnemyPlayerTemp(MapData mp)
        {
            Debug.Log("" + "UserDataSet.Save.mapData.UIDatas.selectTown".Field(mp));
            // 敵軍団数を取得
            _dvTmpEn = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.enemy).dest;
            // リスト設定
            _lstTmppEn = GetTempMapHead2(mp, false, false);
            // GetTempMapHead2 runs with pl and ep both false, so there is no placeholder row.
            // GetDivsMulti2 skips row 0, so the enemy pool holds only leaders stationed in the
            // linked towns.
            _lstTmpEn = GetDivsMulti2(UserDataSet.Save.divisions.enemy, _lstTmppEn).dest;
        }
        /// <summary>
        /// 敵情報更新
        /// </summary>
        public void SwitchEnemyDivision()
        {
            // Shows the enemy lists with a delay argument of 0.
            _enemyList.OnShow(_dvTmpEn, _lstTmpEn, _lstTmppEn, 0f);
        }
        /// <summary>
        /// 貸していない状態にする
        /// </summary>
        public void SwitchEnemyDivisionStatus()
        {
            _enemyList.OnHide();
        }


        /// <summary>
        /// 選択中隊追加
        /// </summary>
        public void AddDivision(int ix)
        {
            // 要素数は３個以下
            if (dvTmp.Count < 3 && lstTmp[ix].enable)
            {
                // Here ix indexes lstTmp, and it is read only while fewer than three divisions are
                // selected. A candidate with enable false is ignored. Either way, the button mode
                // is recomputed afterwards.
                dvTmp.Add(lstTmp[ix]);
                // The entry is added to dvTmp before it is removed from the pool, so it moves
                // rather than being copied. Sorting by index keeps the pool ordered; for example,
                // pool indices 4, 1, 3 become 1, 3, 4.
                lstTmp.RemoveAt(ix);
                // ソートする
                lstTmp.Sort((a, b) => a.index - b.index);
                // 表示更新
                _playerList.UpdateShow(dvTmp, lstTmp, lstTmpp);
            }
            // ボタン操作切替
            SetButtomMode(ButtomModeCheck());
        }
        /// <summary>
        /// Returns true when the working selection differs from the selected town's current player
        /// corps in any of the first three slots, and the result becomes the button mode. Order
        /// matters: a town holding [a, b] against a selection of [b, a] returns true. A town
        /// holding [a, b] against a selection of [a] also returns true, because slot 1 compares "b"
        /// with "". It returns false when no town is selected.
        /// </summary>
        public bool ButtomModeCheck()
        {
            // 選択解除
            bool mode = false;
            // べつのデータがあるか確認して追加
            if (UserDataSet.Save.mapData.UIDatas.selectTown != null)
            {
                // These are the divisions stored on the town itself, which are compared against
                // the unsaved selection in dvTmp.
                List<DivisionData> dvs = UserDataSet.Save.mapData.UIDatas.selectTown.GetCorps2Div(UserDataSet.Save.divisions.player).dest;
                // 軍団を持っている場合
                if (dvs != null)
                {
                    // 中隊IDリストを取得比較用
                    string[] bb = new string[3];
                    // 中隊IDリストを取得比較用
                    string[] pp = new string[3];
                    for (int i = 0; i < 3; i++)
                    {
                        // 中隊IDリストを取得比較用
                        bb[i] = (i < dvTmp.Count) ? dvTmp[i].id : "";
                        // 中隊IDリストを取得比較用
                        pp[i] = (i < dvs.Count) ? dvs[i].id : "";
                        // 一個でも違っていたら
                        if (bb[i] != pp[i]) mode = true;
                    }
                }
            }
            // 通常に戻す
            return mode;
        }

        /// <summary>
        /// 選択中隊解除
        /// </summary>
        public void RemoveDivision(int ix)
        {
            // 選択できるか判定
            if (ix < dvTmp.Count && dvTmp[ix].enable)
            {
                // 外して更新後にのみ追加
                lstTmp.Add(dvTmp[ix]);
                // ソートする
                lstTmp.Sort((a, b) => a.index - b.index);
                // The ix < dvTmp.Count check guards this removal. The entry is added back to the
                // pool and sorted before it leaves dvTmp.
                dvTmp.RemoveAt(ix);
                // 表示更新
                _playerList.UpdateShow(dvTmp, lstTmp, lstTmpp);
            }
            // ボタン操作切替
            SetButtomMode(ButtomModeCheck());
        }

        /// <summary>
        /// プレイヤー軍団削除
        /// </summary>
        public void RemovePlayerDivision(List<DivisionData> dv, MapData m)
        {
            // 駐屯数を取得
            List<MapData> mds = UserDataSet.Save.mapData.GetEnableDminion(DataSetDef.PLYER_DOMINION);
            // 今の場所と違っていたらはずす。
            for (int i = 0; i < mds.Count; i++)
            {
                // Every player-held town except m drops each division in dv. This keeps a division
                // from being stationed in two towns once ApplyDivision calls SetCorps on m.
                if (mds[i].id != m.id)
                {
                    for (int j = 0; j < dv.Count; j++)
                    {
                        // 軍団は削除
                        mds[i].CorpsRemove(dv[j]);
                    }
                }
            }
        }

        /// <summary>プレイヤーリストの更新
        /// </summary>
        public void playeDivsDataUpdate()
        {
            // Refreshes the list data only while the list object is active in the hierarchy.
            if (_playerList.gameObject.activeInHierarchy)
            {
                _playerList.DataUpdate();
            }
        }
        /// <summary>中隊が選ばれているか</summary>
        public bool IsDvTmp => dvTmp.Count > 0;
        /// <summary>
        /// 指定された編成マップから中隊を取得
        /// </summary>
        public MapDivisions GetDivsMulti(List<DivisionData> dl, List<int> mp)
        {
            // 配列ヌル
            List<DivisionData> dv = new List<DivisionData>() { };
            // ループ
            for (int i = 1; i < mp.Count; i++)
            {
                // 中隊ID総当たり
                for (int j = 0; j < dl.Count; j++)
                {
                    // 前常設であれば
                    if (dl[j].IsLeader && dl[j].position == mp[i])
                    {
                        // Entry 0 of mp, the selected town, is skipped. Leaders positioned at any
                        // later id are collected in the order of mp, and then in the order of dl
                        // within each id.
                        dv.Add(dl[j]);
                    }
                }
            }
            // 配列ヌル
            return new MapDivisions(dv);
        }
        /// <summary>
        /// 指定された編成マップから中隊を取得
        /// </summary>
        public MapDivisions GetDivsMulti2(List<DivisionData> dl, List<TempMapHeadData> mp)
        {
            // 配列ヌル
            List<DivisionData> dv = new List<DivisionData>() { };
            // ループ
            for (int i = 1; i < mp.Count; i++)
            {
                // 中隊ID総当たり
                for (int j = 0; j < dl.Count; j++)
                {
                    // 前常設であれば
                    if (dl[j].IsLeader && dl[j].position == mp[i].id)
                    {
                        // Same walk as GetDivsMulti, but it matches against the id of each header
                        // row.
                        dv.Add(dl[j]);
                    }
                }
            }
            // 配列ヌル
            return new MapDivisions(dv);
        }
        /// <summary>
        /// 指定された編成マップから中隊を取得
        /// </summary>
        public MapDivisions GetDivsMulti3(List<DivisionData> dl, List<TempMapHeadData> mp)
        {
            // 配列ヌル
            List<DivisionData> dv = new List<DivisionData>();
            // ティーSW
            bool tsw = true;
            // ループ
            for (int i = 1; i < mp.Count; i++)
            {
                // 中隊ID総当たり
                for (int j = 0; j < dl.Count; j++)
                {
                    // 初期化
                    tsw = true;
                    // 通常モード
                    if (!_mapCtr.DivHidenSwitch)
                    {
                        // 前常設であれば
                        tsw = dl[j].enable;
                    }
                    // 前常設であれば、枠内
                    if ((dl[j].IsLeader && dl[j].position == mp[i].id) & tsw)
                    {
                        // Same matching as GetDivsMulti2. While DivHidenSwitch is false, leaders
                        // with enable false are also excluded. The same rule applies when
                        // GetTempMapHead3 counts divisions, so each town's row and its candidates
                        // agree.
                        dv.Add(dl[j]);
                    }
                }
            }
            // 配列ヌル
            return new MapDivisions(dv);
        }

        /// <summary>
        /// 指定された都市から中隊を取得
        /// </summary>
        public MapDivisions GetDivsTown(List<DivisionData> dl, List<int> mp)
        {
            // 配列ヌル
            List<DivisionData> dv = new List<DivisionData>() { };
            // ループ
            for (int i = 1; i < mp.Count; i++)
            {
                // 都市データを取得
                MapData mm = UserDataSet.Save.mapData.GetID(mp[i]);
                // For each town id after entry 0, the town's three corps ids are resolved against
                // dl in slot order. Empty or unknown ids add nothing.
                for (int j = 0; j < 3; j++)
                {
                    DivisionData dd = dl.Find(a => a.id == mm.corps[j]);
                    if (dd != null)
                    {
                        dv.Add(dd);
                    }
                }
            }
            // 配列ヌル
            return new MapDivisions(dv);
        }
        /// <summary>
        /// 指定された編成マップから中隊を取得
        /// </summary>
        public MapDivisions GetDivs(List<DivisionData> dl)
        {
            // 配列ヌル
            List<DivisionData> dv = new List<DivisionData>() { };
            // ループ
            for (int j = 0; j < dl.Count; j++)
            {
                // 前常設であればつないでおく
                if (dl[j].IsLeader && !dl[j].IsPosition)
                {
                    // Collects the leaders for which IsPosition is false. ApplyDivision uses this
                    // to rebuild the pool after a capture.
                    dv.Add(dl[j]);
                }
            }
            return new MapDivisions(dv);
        }
        /// <summary>
        /// ボタンのみアクティブに設定
        /// </summary>
        public void SetButtomMode(bool b)
        {
            // The bool overload reaches only the player list, while the int overload sets both
            // lists.
            _playerList.SetButtomMode(b);
        }
        /// <summary>
        /// 非表示
        /// </summary>
        public void OnHide()
        {
            // Hides the town info, both lists, the unit info and the division info. OnHideAll runs
            // the same five calls.
            _townInfo.OnHide();
            _playerList.OnHide();
            _enemyList.OnHide();
            _unitInfo.OnHide(true);
            _divisionInfo.OnHide();
        }
        /// <summary>
        /// 非表示
        /// </summary>
        public void OnHide2()
        {
            // Hides only the town info and the division info, leaving both lists and the unit info
            // as they are.
            _townInfo.OnHide();
            _divisionInfo.OnHide();
        }
        /// <summary>
        /// 非表示
        /// </summary>
        public void OnHideAll()
        {
            _townInfo.OnHide();
            _playerList.OnHide();
            _enemyList.OnHide();
            _unitInfo.OnHide(true);
            _divisionInfo.OnHide();
        }
    }
}
