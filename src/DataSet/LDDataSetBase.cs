/*
 * Gives each master-data list class its own shared instance, which is loaded lazily. The
 * self-referencing type parameter gives every derived class a separate static field. The resource
 * name comes from that class's name, so LDGeographDataSet reads "dataset/LDGeographDataSet".
 */
using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// マスターデータ (LDxxx) の基底クラス
    /// 1行 = TRow 1件のリスト。Instance は初回参照時に "dataset/{クラス名}" から読み込む。
    /// </summary>
    public class LDDataSetBase<TSelf, TRow> : List<TRow>
        where TSelf : LDDataSetBase<TSelf, TRow>, new()
    {
        /// <summary>マスターデータの置き場所 (Resources 内)</summary>
        public const string DATASET_PATH = "dataset/";

        private static TSelf _instance;

        /// <summary>読み込み済みのマスターデータ (未読み込みなら読み込む)</summary>
        public static TSelf Instance
        {
            get
            {
                if (_instance == null)
                {
                    ReadDataSet();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        /// <summary>マスターデータを読み直して Instance に置く</summary>
        public static TSelf ReadDataSet()
        {
            // The result is stored even when it is null. In that case the next read of Instance
            // tries to load again.
            _instance = CoreSystem.AssetLoad.ReadDataSet<TSelf>(DATASET_PATH + typeof(TSelf).Name);
            return _instance;
        }
    }
}
