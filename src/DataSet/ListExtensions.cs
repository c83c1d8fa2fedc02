using System.Collections.Generic;

namespace DataSet
{
    /// <summary>
    /// リストの生成
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>count 個の value で埋めた新しいリスト</summary>
        public static List<T> New<T>(int count, T value)
        {
            return DataSetDef.SetInitialize(count, value);
        }
    }
}
