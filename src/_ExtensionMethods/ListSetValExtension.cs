/*
 * Lets an int list call SetList2Val as an extension method; the call passes the list and every
 * argument unchanged to DataSetDef.SetList2Val.
 */
using System.Collections.Generic;

namespace _ExtensionMethods
{
    /// <summary>
    /// list.SetList2Val(cnt, offset, sw, val...) の書式：DataSetDef.SetList2Val と同じ演算
    /// </summary>
    public static class ListSetValExtension
    {
        public static void SetList2Val(this List<int> lst, int cnt, int offset, DataSetDef.ENUM_SETPOWVAL sw, params int[] val)
        {
            DataSetDef.SetList2Val(lst, cnt, offset, sw, val);
        }
    }
}
