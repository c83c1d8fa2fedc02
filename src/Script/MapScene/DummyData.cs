/*
 * Seeds the save data for starting the map scene on its own. When StartCallBack runs while the map
 * state is first, it overwrites resources, the mission count and the difficulty with inspector
 * values. It then loads the enemy division dataset for that difficulty, builds mission data, loads
 * the map header and optionally overrides header scenes 0 and 1. The first four player divisions
 * are filled from the first four dataset entries, heroines 1 to 4 are marked as joined, and enemy
 * divisions are rebuilt from the header's enemy list. The difficulty must be set before the
 * dataset path is built, and the header must be loaded before CreateDivisionData reads
 * headData.enemys.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using CoreSystem.RootManager;
using DataSet;

namespace MapScene
{
    /// <summary>ダミーデータ</summary>
    public class DummyData : MonoBehaviour, IGameStarterCallback
    {
        [SerializeField] private int _category = 0;
        [SerializeField] private string _mission = "";
        /// <summary>
        /// A non-empty value replaces header scene 0 (or scene 1 for _maps1) after the header has
        /// loaded. An empty value keeps the header's own scene.
        /// </summary>
        [SerializeField] private string _maps0="";
        [SerializeField] private string _maps1="";
        [SerializeField] private int _missions = 0;
        /// <summary>
        /// Becomes mapdata[0] of the generated mission data, which is then passed to SetMapdata and
        /// LoadMapHeader.
        /// </summary>
        [SerializeField] private string _mapdata = "Maps_999h";
        [SerializeField] private int _difficulty = 1;
        [SerializeField] private bool _event = false;
        /// <summary>
        /// Written to the Foods resource; the following fields go to Magic, Scrap (from _material)
        /// and Gold.
        /// </summary>
        [SerializeField] private int _food = 99999;
        [SerializeField] private int _magic = 99999;
        [SerializeField] private int _material = 99999;
        [SerializeField] private int _gold = 99999;
        /// <summary>開始時関数</summary>
        void Awake()
        {
            
        }
        /// <summary>開始時関数</summary>
        void Start()
        {

        }
        /// <summary>更新時関数</summary>
        void Update()
        {

        }
        public void AwakeCallBack()
        {

        }
        public void StartCallBack()
        {
            // Seeding happens only in the first map state, so returning to the scene in any other
            // state leaves the save untouched.
            if (UserDataSet.Save.mapData.mapstate == UIMapState.first)
            {
                RootManager.isStart = true;
                // 勢力資源
                UserDataSet.Save.forceData.resource[(int)FC.Foods].now = _food;
                UserDataSet.Save.forceData.resource[(int)FC.Magic].now = _magic;
                UserDataSet.Save.forceData.resource[(int)FC.Scrap].now = _material;
                UserDataSet.Save.forceData.resource[(int)FC.Gold].now = _gold;
                // ミッション数
                UserDataSet.Save.gameData.missions = _missions;
                // 難易度
                UserDataSet.Save.gameData.difficulty = _difficulty;
                // 敵データ初期化
                int difficulty = UserDataSet.Save.gameData.difficulty;
                // データゲット
                UserDataSet.enemyDivisions = AssetLoad.ReadDataSet<LDDivisionDataSet>($"dataset/LDDivisionDataSet_{difficulty}");
                // データ
                MissionDataSet data = new MissionDataSet();
                // Only slot 0 and the category are set. Every other field keeps the default from
                // MissionDataSet's constructor.
                data.mapdata[0] = _mapdata;
                data.category = _category;
                UserDataSet.Save.gameData.missionData = data;
                // マップデータ（ヘッダと拠点）を読み込んでから難易度で上書きする
                FunctionSet.Instance.gameloop.SetMapdata(0, data);
                // マップヘッダ
                UserDataSet.Save.mapData.LoadMapHeader(data.mapdata[0], 0, _difficulty);
                // マッㇷ
                if (!_maps0.IsEmpty())
                {
                    // Runs after LoadMapHeader, so this value replaces the one the header loaded.
                    UserDataSet.Save.mapData.headData.scene[0] = _maps0;
                }
                // マッㇷ
                if (!_maps1.IsEmpty())
                {
                    UserDataSet.Save.mapData.headData.scene[1] = _maps1;
                }
                // 前作成のプレイヤー軍団設置
                for (int i = 0; i < 4; i++)
                {
                    // マップファイルからユニット配置
                    var dds = UserDataSet.enemyDivisions[i];
                    // ゲットプレイヤー
                    DivisionData dd = UserDataSet.Save.divisions.player[i];
                    // 初期化
                    CreateDivisionDataTest(dd, dds);
                    // インデックス
                    dd.index = i;
                    // Player division i takes force, leader, dominion, index and unique from
                    // dataset entry i, and its position is set to -1. Its index is then forced
                    // back to i.
                    Debug.Log("StartCallBack = " + dds.unique);
                }

                // プレイヤー転生体
                UserDataSet.Save.heroineData[1].joinedAdv = true;
                UserDataSet.Save.heroineData[2].joinedAdv = true;
                UserDataSet.Save.heroineData[3].joinedAdv = true;
                UserDataSet.Save.heroineData[4].joinedAdv = true;

                // 敵軍団生成
                this.CreateDivisionData();
            }
        }
        /// <summary>
        /// Builds a division whose id is "e" plus a four-digit form of i and whose units are six
        /// consecutive numbers starting at n. Because n is passed by reference it advances by 6;
        /// for example, i 7 with n 12 gives id "e0007", units 12 to 17 and n 18.
        /// </summary>
        public DivisionData dummytest(int i,ref int n,int dm)
        {
            DivisionData dd = new DivisionData()
            {
                index = (int)i,
                id = "e" + i.ToString("0000"),
                dominion = dm,
                leader = 0,
            };
            dd.divs = new List<int> { n, n + 1, n + 2, n + 3, n + 4, n + 5 };
            n = n + 6;
            return dd;
        }
        /// <summary>
        /// 敵軍団生成
        /// </summary>
        public void CreateDivisionData()
        {
            // Both enemy division and enemy unit lists are cleared first, so only divisions built
            // from the header's enemy list remain. Null or empty entries are skipped.
            var es = UserDataSet.Save.mapData.headData.enemys;
            // このクラスのみ例外的に空にする。
            UserDataSet.Save.divisions.enemy.Clear();
            // このクラスのみ例外的に空にする。
            UserDataSet.Save.unitData.enemy.Clear();
            // 軍団数はセットデータ参照
            for (int i = 0 ; i < es.Count ; i++)
            {
                // 配置する軍団
                if (!string.IsNullOrEmpty(es[i]))
                {
                    UserDataSet.Save.divisions.CreateDivisionData(-1, es[i], 0, true);
                }
            }
        }
        /// <summary>
        /// 敵軍団生成
        /// </summary>
        public void CreateDivisionDataTest(DivisionData DD,DivisionDataSet dds)
        {
            // 部隊の勢力
            DD.force = dds.force;
            // プレイヤーの駐屯
            DD.leader = dds.leader;
            // 敵かプレイヤー化を決める部分
            DD.dominion = dds.dominion;
            // 中隊ＩＮＤＥＸ
            DD.index = dds.index;
            // 固有の固体識別番号を取得
            DD.unique = dds.unique;
            // マップ配置ＩＤ
            DD.position = -1;
            // リスト追加
            SetUnit(DD,dds,1);
        }
        /// <summary>
        /// ユニット設定
        /// </summary>
        private void SetUnit(DivisionData div,DivisionDataSet dds,int lv)
        {
            //ユニット作成
            for (int j = 0 ; j < div.divs.Count ; j++)
            {
                // Iterates over div.divs but reads dds.divs at the same index, so the dataset
                // entry needs at least as many units. A player unit with the same id gets
                // experience 1 + lv (2 for lv 1) and a status recalculation, and its player-list
                // position replaces that slot. Slots with no matching unit keep their old value.
                UnitData ud = UserDataSet.Save.unitData.player.Find(a => a.id == dds.divs[j].id);
                // あったら、データ設定
                if (!CoreExtensions.IsNull(ud))
                {
                    ud.levelData.SetExp(1 + lv);
                    ud.CalcStatus();
                    div.divs[j] = UserDataSet.Save.unitData.player.FindIndex(a => a.id == ud.id);
                    // ログ
                    Debug.Log("師団 [" + div.unit[j].id + "](" + div.unit[j].unitDatas.id
                        + ")SetUnit.end = " + div.unit[j].id
                        + " /Division No=" + div.unit[j].division
                        + " /Location=" + div.unit[j].location
                        + " [" + div.unit[j].unique + "]"
                         );
                }
            }
            // HP処理
            div.FullAll();
            // If HP is still 0 after the first FullAll, the refill is run once more.
            if (div.HP == 0) div.FullAll();
        }
    }
}
