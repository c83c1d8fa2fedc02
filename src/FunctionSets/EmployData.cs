/*
 * Holds one entry of the hire screen's list: an optional heroine record, the unit she picked, a
 * unique key, medal and title slots, a hire cost and a status summary. The constructor and Clear
 * share the same reset, so an entry can be blanked and reused. EmployCost gathers medal costs and
 * resource payments and folds them into a four-resource total and a compact (index, amount) view.
 * EmployStatus carries the stats shown for the entry, and GetMedalId turns a medal item's id into
 * a zero-based number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using DataSet;
using static DataSetDef;

namespace FunctionSets
{
    // 雇用画面用雇用リスト
    public class EmployData
    {
        // 雇用リストで登録されているやつに対応する 空のパターンもある
        // ヒロインデータorヒロインメダルスパルタン娘
        public HeroineData heroineData;

        // ヒロインメダルスパルタン娘が選んだユニット 選んでなければnull
        public UnitData selectUnit;

        // ユニークID 仮雇用状態とかを固有で持たせたいから
        public string unique;

        // 表示用メダル
        public ItemData[] medal; // 2
        public ItemData[] tmedal; // 2

        // 称号
        public TitleDataSet[] titles; // 2

        // 雇用条件
        public EmployCost cost;

        public EmployStatus status;

        // アイコンランク []maxが入っていたらそいつが使われる
        // 3ランクはもう1枚添付
        // 左下にエムブレムじゃなく王冠マーク
        // 王冠に数字(1~max)が入って表示される
        // セットアップアイコン数値(1~2)
        // 雇用窓ルビー数値(1~3)
        public int rank;

        public EmployData()
        {
            Clear();
        }

        /// <summary>
        /// True when a heroine record is attached; an entry in its Clear state reports false.
        /// </summary>
        public bool IsheroineData
        {
            get
            {
                return heroineData != null;
            }
        }

        /// <summary>
        /// Replaces every reference, array and nested object with fresh values, so nothing is
        /// shared with what the entry held before.
        /// </summary>
        public void Clear()
        {
            heroineData = null;
            selectUnit = null;
            unique = "";
            medal = new ItemData[2];
            tmedal = new ItemData[2];
            titles = new TitleDataSet[2];

            cost = new EmployCost();
            status = new EmployStatus();
        }

        // ItemDataからMedalIdを抜き出す
        public static int GetMedalId(ItemData im)
        {
            // Returns -1 for a null item or an id without a hyphen. Otherwise the last two
            // characters are parsed and reduced by one, so an id ending in 12 gives 11; int.Parse
            // throws if those two characters are not digits.
            int result = -1;
            // E-01 みたいな感じだからすまん
            if (im != null && im.id.Contains("-"))
            {
                result = int.Parse(im.id.Substring(im.id.Length - 2)) - 1;
            }
            return result;
        }

        // 雇用に係る支払いや消費するメダルなど
        public class EmployCost
        {
            // 保有メダルのID列 メダルを登録する 見えないように
            public List<MedalCost> medals;
            /// <summary>
            /// One medal line: which medal, how many, and the payment attached.
            /// </summary>
            public class MedalCost
            {
                public string id;
                public int count;
                public int pay;
                public MedalCost()
                {
                    id = "";
                    count = 0;
                    pay = 0;
                }
            }
            // メダルを1つ増やしたら、これに1を入れる。
            public int addmedal;

            // 消費資源[4] 資源ごとにやる コストで回数減らす系の設置呪とか出来るだろ
            public int addcost;
            // メダル数(複数可) * ターン数(関数で計算して使用する)
            public int addpay;
            // 加算方法 -1:なし 0:食料 1:魔力 2:資材 3:資金
            public int addpaytype;
            // エンブレム数(最大８の数字の数分 足りなければ補填はされない)
            public int submedal;
            // ハツジョウ窓でのハートマーク 表示したいか
            public int addlp;
            public EmployCost()
            {
                medals = new List<MedalCost>();
                addmedal = 0;
                addcost = 0;
                addpay = 0;
                addpaytype = 0;
                submedal = 0;
                addlp = 0;
            }

            /// <summary>
            /// Appends a new entry on each call, so adding the same id twice gives two entries
            /// rather than a merged count.
            /// </summary>
            public void AddMedalCost(string _id, int _pay, int _count)
            {
                MedalCost mc = new MedalCost();
                mc.id = _id;
                mc.count = _count;
                mc.pay = _pay;

                medals.Add(mc);
            }

            //　添付した場合の資源合計を返す
            public int[] GetTotal()
            {
                // Four slots indexed by ENUM_FORCE_RESOURCE.
                int[] ints = new int[4]; // ForceDefの4と合わせる
                ints[(int)ENUM_FORCE_RESOURCE.資材] += addcost;
                // addpaytype -1 means no payment; any other value must be 0..3, or the index is
                // out of range. If it equals the 資材 index, addpay and addcost add up in one slot.
                if (addpaytype != -1)
                {
                    ints[(int)addpaytype] += addpay;
                }
                return ints;
            }

            // [0:index 1:count]の固定長出力 nullなら配列の要素数を埋める -1
            public int[] GetTotalView()
            {
                int[] r = GetTotal();
                // The defaults mark both pairs as empty, with index -1 and amount 0.
                int[] ints = { -1, 0, -1, 0 };
                int cnt = 0;
                // GetTotal writes at most two slots, so the two pairs always fit. For example,
                // totals [3,0,5,0] give {0,3,2,5}, and a single total of 3 in slot 0 gives
                // {0,3,-1,0}.
                for (int i = 0; i < 4; i++)
                {
                    if (r[i] > 0)
                    {
                        ints[cnt] = i;
                        ints[cnt + 1] = r[i];
                        cnt += 2;
                    }
                }

                return ints;
            }
        }

        // トータルのステータス
        public class EmployStatus
        {
            // 雇用状態になってるか LPレベル的な見え方する想定 ex 1="戦力外LP" 2="戦力外 LP"
            // メダルMは0が触れない 0="" || 1="" || 2="大尉か？"
            // 0="" || 1="新人以前"
            public int state;
            // 光か闇か info:0 光 1 闇
            // 椿は初期で光と闇+1登録して、メダルで変化があれば-1 光のままなら+0
            public int[] divine; // 2

            // ランク -1の場合は表示なし(リアルだと表示なし)
            public int rank;

            // ステータス
            public int pow;
            public int def;
            public int spd;
            public int wis;

            // 特殊ステータス 必中呪とか 固定内容しかなかったら楽なんよ。文字数をまとめる
            // 0=" || 1=" || 2=新人以前
            // 戦意が高い 挑発 をなくす 指揮ターン数+2 捕虜ターン数2倍  NGターン数半分
            public string special;

            // - ターン数
            public int cost;
            public EmployStatus()
            {
                state = 0;
                // divine starts as {0, -1}, and every other field starts at zero or empty.
                divine = new int[] { 0, -1 };
                rank = 0;
                pow = 0;
                def = 0;
                spd = 0;
                wis = 0;
                special = "";

                cost = 0;
            }
        }
    }
}
