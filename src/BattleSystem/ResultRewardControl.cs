/*
 * Builds the dropped-item list of the battle result screen from master.resultCode.
 * CreateResultReward takes the result and starts ViewResult. ViewResult waits on
 * master.waitEventReward, which ResultValueControl calls OnSkip on. It then adds one row per
 * equipment id and one row per distinct material id, looking each id up in
 * UserDataSet.itemDataSet. Rows stack downward under their parents and are kept in treasures,
 * which Start creates. GetRagna turns ids of the form E17-NN into a number.
 */
using CoreSystem;
using DataSet;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘結果の入手アイテム表示
    /// </summary>
    public class ResultRewardControl : MonoBehaviour
    {
        public ResultControl master;
        public TextMeshProUGUI trehun;
        public TextMeshProUGUI rate;
        public GameObject equipParent;
        public GameObject materialParent;
        public GameObject equipPrefab;
        public GameObject materialPrefab;
        public GameObject dropListFrame;
        public GameObject toolTips;
        public TextMeshProUGUI tipText;
        public GameObject materialOver;

        public List<Sprite> ragnas; // ラグナ種別
        public List<Sprite> icons; // アイテムアイコン

        /// <summary>
        /// Start y and row spacing of one stacked list; row n sits at Y - n * H.
        /// </summary>
        struct TreasurePosition
        {
            private int _y;
            private int _h;

            public int Y => _y;
            public int H => _h;

            /// <summary>
            /// 引数付きコンストラクタ
            /// </summary>
            /// <param name="y">開始位置</param>
            /// <param name="h">表示間隔</param>
            public TreasurePosition(int y, int h)
            {
                _y = y;
                _h = h;
            }
        }

        /// <summary>
        /// Every row created by ViewResult, equipment first and then materials; it is created in
        /// Start, so rows can only be added after Start has run.
        /// </summary>
        List<GameObject> treasures;

        /// <summary>
        /// Y of the first equipment row; rows go down by 40, so index 0 is at 40, index 1 at 0 and
        /// index 2 at -40.
        /// </summary>
        int equipStartPos = 40; // 装備品の開始位置
        /// <summary>
        /// Y of the first material row; rows go down by 32 and at most 22 are placed, so the last
        /// sits at 176 - 21 * 32 = -496.
        /// </summary>
        int materialStartPos = 176; // 素材の開始位置

        private ResultCode _co;
        /// <summary>
        /// Entry point: takes the current result from master and starts the list coroutine, so
        /// master.resultCode must be set before this is called.
        /// </summary>
        public void CreateResultReward()
        {
            _co = master.resultCode;
            this.StartCoroutine(ViewResult());
        }

        IEnumerator ViewResult()
        {
            // Moves the drop list frame to this panel's anchored position so the frame and the
            // rows line up.
            dropListFrame.GetComponent<RectTransform>().anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

            // The field is cleared and passed by ref, tying this wait to master.waitEventReward;
            // ResultValueControl calls OnSkip on that field after its counters finish, so the rows
            // come after the numbers.
            master.waitEventReward = null;
            yield return new WaitForSecondsSkipEvent(-1f, ref master.waitEventReward);
            // The row offset uses i, the index in equips, not a count of shown rows, so an id
            // missing from itemDataSet leaves an empty 40-unit gap.
            for (int i = 0; i < _co.equips.Count; i++)
            {
                var data = UserDataSet.itemDataSet.Find(a => a.id == _co.equips[i]);
                if (!data.IsNull())
                {
                    GameObject rt = Instantiate(equipPrefab, equipParent.transform);
                    TreasurePosition tp = new TreasurePosition(equipStartPos, 40);
                    rt.GetComponent<RectTransform>().localPosition = new Vector3(0, tp.Y - (i * tp.H), 0);
                    rt.GetComponent<ResultItemControl>().SetName(data.name);
                    // The sprite key is itemresource@ plus the first three characters of the id, a
                    // colon and the id, e.g. ABC-01 gives itemresource@ABC:ABC-01; an id shorter
                    // than three characters makes Substring throw.
                    rt.GetComponent<ResultItemControl>().SetImage(AssetLoad.Load<Sprite>("itemresource@" + data.id.Substring(0, 3) + ":" + data.id));
                    // equipType.id is used directly as an index into icons, so icons needs an
                    // entry for every equip type id.
                    rt.GetComponent<ResultItemControl>().SetIcon(icons[data.equipType.id]);
                    rt.GetComponent<ResultItemControl>().Init(toolTips, tipText);
                    rt.GetComponent<ResultItemControl>().SetToolTip(data);

                    rt.GetComponent<ResultItemControl>().SetRank(data.rare.ToString());
                    CDebug.Logx(CDEnum.BTL, i + ". 装備ID:" + _co.equips[i] + "【" + data.name + "】 ");
                    treasures.Add(rt);
                }
            }

            // Counts duplicate material ids, e.g. [B, A, B] becomes {A:1, B:2}, so each material
            // gets one row with a count.
            Dictionary<string, int> item = new Dictionary<string, int>();
            for (int i = 0; i < _co.materials.Count; i++)
            {
                if (item.ContainsKey(_co.materials[i]))
                    item[_co.materials[i]]++;
                else
                    item.Add(_co.materials[i], 1);
            }
            // Rows are ordered by id, not by drop order.
            var mats = item.OrderBy(x => x.Key);
            // cnt counts only rows actually placed, so a missing id leaves no gap here, unlike in
            // the equipment loop.
            int cnt = 0;
            foreach (var it in mats)
            {
                // After 22 rows the rest are dropped and materialOver is shown instead; the check
                // runs before placing, so it fires only when another entry remains after 22 rows.
                if (cnt == 22)
                {
                    materialOver.SetActive(true);
                    break;
                }

                var data = UserDataSet.itemDataSet.Find(a => a.id == it.Key);
                if (!data.IsNull())
                {
                    GameObject rt = Instantiate(materialPrefab, materialParent.transform);
                    TreasurePosition tp = new TreasurePosition(materialStartPos, 32);
                    rt.GetComponent<RectTransform>().localPosition = new Vector3(0, tp.Y - (cnt * tp.H), 0);
                    rt.GetComponent<ResultItemControl>().Init(toolTips, tipText);
                    rt.GetComponent<ResultItemControl>().SetToolTip(data);

                    // Ids containing E17 get the same image and count, but their name gets the
                    // のタリスマン suffix.
                    if (data.id.IndexOf("E17") == -1)
                    {
                        rt.GetComponent<ResultItemControl>().SetImage(AssetLoad.Load<Sprite>("itemresource@" + it.Key.Substring(0, 3) + ":" + it.Key));
                        rt.GetComponent<ResultItemControl>().SetName(data.name);
                        // A count is shown only above one; a single drop shows an empty string.
                        rt.GetComponent<ResultItemControl>().SetCount(it.Value > 1 ? it.Value.ToString() : "");
                    }
                    else
                    {
                        rt.GetComponent<ResultItemControl>().SetImage(AssetLoad.Load<Sprite>("itemresource@" + it.Key.Substring(0, 3) + ":" + it.Key));
                        rt.GetComponent<ResultItemControl>().SetName(data.name + "のタリスマン");
                        rt.GetComponent<ResultItemControl>().SetCount(it.Value > 1 ? it.Value.ToString() : "");
                    }

                    rt.GetComponent<ResultItemControl>().SetRank(data.rare.ToString());

                    CDebug.Logx(CDEnum.BTL, cnt + ". 素材D:" + it.Key + "【" + data.name + "】 ");
                    cnt++;
                    treasures.Add(rt);
                }
            }
        }

        // Start is called before the first frame update
        void Start()
        {
            treasures = new List<GameObject>();
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Returns the two-digit suffix minus one for E17-02 through E17-41, e.g. E17-05 gives 4
        /// and E17-41 gives 40; E17-01 and every other id give 0.
        /// </summary>
        private int GetRagna(string id)
        {
            switch(id)
            {
                case "E17-02":
                    return 1;
                case "E17-03":
                    return 2;
                case "E17-04":
                    return 3;
                case "E17-05":
                    return 4;
                case "E17-06":
                    return 5;
                case "E17-07":
                    return 6;
                case "E17-08":
                    return 7;
                case "E17-09":
                    return 8;
                case "E17-10":
                    return 9;
                case "E17-11":
                    return 10;
                case "E17-12":
                    return 11;
                case "E17-13":
                    return 12;
                case "E17-14":
                    return 13;
                case "E17-15":
                    return 14;
                case "E17-16":
                    return 15;
                case "E17-17":
                    return 16;
                case "E17-18":
                    return 17;
                case "E17-19":
                    return 18;
                case "E17-20":
                    return 19;
                case "E17-21":
                    return 20;
                case "E17-22":
                    return 21;
                case "E17-23":
                    return 22;
                case "E17-24":
                    return 23;
                case "E17-25":
                    return 24;
                case "E17-26":
                    return 25;
                case "E17-27":
                    return 26;
                case "E17-28":
                    return 27;
                case "E17-29":
                    return 28;
                case "E17-30":
                    return 29;
                case "E17-31":
                    return 30;
                case "E17-32":
                    return 31;
                case "E17-33":
                    return 32;
                case "E17-34":
                    return 33;
                case "E17-35":
                    return 34;
                case "E17-36":
                    return 35;
                case "E17-37":
                    return 36;
                case "E17-38":
                    return 37;
                case "E17-39":
                    return 38;
                case "E17-40":
                    return 39;
                case "E17-41":
                    return 40;
                    
                default:
                    return 0;
            }
        }
    }
}
