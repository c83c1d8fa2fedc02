/*
 * Named flags of any type. A read returns the default when the key is missing or null, and
 * converts when the stored type differs.
 */
using System.Collections.Generic;

namespace CoreSystem
{
    /// <summary>
    /// 名前付きフラグの集まり (セーブデータに入る)。値は bool / int / string など任意
    /// </summary>
    public class DataFlagSet : Dictionary<string, object>
    {
        /// <summary>フラグの値を返す (無ければ def)</summary>
        public T GetValue<T>(string key, T def)
        {
            object v;
            if (TryGetValue(key, out v) && v != null)
            {
                if (v is T)
                {
                    return (T)v;
                }
                // Convert.ChangeType turns, for example, a stored long 3 into int 3. A value that
                // cannot be converted throws rather than returning the default.
                return (T)System.Convert.ChangeType(v, typeof(T));
            }
            return def;
        }

        /// <summary>フラグの値を設定する</summary>
        public void SetValue<T>(string key, T value)
        {
            this[key] = value;
        }
    }
}
