/*
 * Pre-decode hook for the LDTitleDataSet CSV. It takes one raw line, checks the special column of
 * data rows through NTCheckStrErrDisp, and logs the row's index, id and name with the flagged
 * value when that check lengthens the text. The line comes back as text either way.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DataSet
{
    /// ////////////////////////////////////////////////////////////////////////
    /// タイトルデータセット
    /// ////////////////////////////////////////////////////////////////////////
    [CsvPreDecoderEvent("LDTitleDataSet")]
    public class TitleDataSetPreProcess : CsvPrePostProcessBass
    {
        private string errStr = "<color=red>エラー　_index = {0}    _id = {1}    _name = {2}</color>";

        /// <summary>
        /// Column positions after splitting. A data row needs at least 23 columns, or
        /// datas[CONST_SPECIAL] throws.
        /// </summary>
        private const int CONST_INDEX = 1;
        private const int CONST_ID = 2;
        private const int CONST_NAME = 6;
        private const int CONST_SPECIAL = 22;

        public override object OnProcess(object obj, char spliter)
        {
            string dat = obj as string;
            List<string> datas = new List<string>();
            string str;
            List<string> err = new List<string>();
            string ret = dat;
            if (!string.IsNullOrEmpty(dat))
            {
                datas.AddRange(dat.Split(spliter));
                // Rows whose first column contains '#' skip the checks, while an empty first
                // column counts as a data row.
                if (string.IsNullOrEmpty(datas[0]) || datas[0].IndexOf("#") == -1)
                {
                    // The header line is queued for every checked row, so err holds one entry
                    // until the special check adds a second.
                    err.Add(string.Format(errStr, datas[CONST_INDEX], datas[CONST_ID], datas[CONST_NAME]));
                    // _specialの数値取得
                    str = MyStringExtensions.NTCheckStrErrDisp(datas[CONST_SPECIAL], DataSetDef.STR_SPECIAL, true, 6, true);
                    // A longer result from NTCheckStrErrDisp is taken as a flagged special value.
                    if (datas[CONST_SPECIAL].Length < str.Length)
                    {
                        err.Add("　　　　<color=yellow>_special = </color>" + str);
                    }
                }
                // A count above one means a detail line was added, and only then is anything
                // logged.
                if (err.Count > 1)
                {
                    foreach (string errDat in err)
                    {
                        Debug.Log(errDat);
                    }
                }
                else
                {
                    // Joining with the same separator rebuilds the split line.
                    ret = string.Join(spliter.ToString(), datas.ToArray());
                }
            }
            return ret;
        }
    }
}
