/*
 * Handles using an item. OnExecUsed logs a name for each known item id, then applies the item
 * through ExecItem, which passes the work to the shared item data held by
 * FunctionDataSet.Instance.
 */
using DataSet;

namespace FunctionSets
{

    /// <summary>
    /// アイテム管理
    /// </summary>
    public class ItemUseFunction : FunctionSetBase
    {
        public ItemUseFunction() : base() { }


        /// <summary>
        /// アイテム使用によるイベント起動
        /// </summary>
        public bool OnExecUsed(string id, int cnt, string ud)
        {
            // Only ids i6000 through i6012 produce a log line; any other id falls to default and
            // logs nothing, but it is still passed on to ExecItem below.
            switch (id)
            {
                case "i6000":
                    UnityEngine.Debug.Log("薬草");
                    break;
                case "i6001":
                    UnityEngine.Debug.Log("ポーション");
                    break;
                case "i6002":
                    UnityEngine.Debug.Log("ハイポーション");
                    break;
                case "i6003":
                    UnityEngine.Debug.Log("エリクシール");
                    break;
                case "i6004":
                    UnityEngine.Debug.Log("メディカ");
                    break;
                case "i6005":
                    UnityEngine.Debug.Log("ハイメディカ");
                    break;
                case "i6006":
                    UnityEngine.Debug.Log("アストラル・メディカ");
                    break;
                case "i6007":
                    UnityEngine.Debug.Log("ラムリーゼ");
                    break;
                case "i6008":
                    UnityEngine.Debug.Log("ラムリーゼティー");
                    break;
                case "i6009":
                    UnityEngine.Debug.Log("ハイラムリーゼティー");
                    break;
                case "i6010":
                    UnityEngine.Debug.Log("ハートフルーツ");
                    break;
                case "i6011":
                    UnityEngine.Debug.Log("蘇生薬");
                    break;
                case "i6012":
                    UnityEngine.Debug.Log("万能蘇生薬");
                    break;

                default:
                    break;
            }

            // ud is passed as the unit id; the result is true when ExecItem returns an ItemData
            // and false when it returns null.
            return (ExecItem(id, cnt, ud) != null);
        }

        /// <summary>
        /// アイテム取得
        /// </summary>
        public ItemData ExecItem(string itemId, int cnt, string unitID)
        {
            // Delegates with the same arguments to itemDataF on the FunctionDataSet singleton and
            // returns its ItemData unchanged.
            return FunctionDataSet.Instance.itemDataF.ExecItem(itemId, cnt, unitID);
        }
    }
}
