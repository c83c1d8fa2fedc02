/*
 * Holds string constants whose values are exactly their own names, so other code can refer to
 * these IDs through compile-checked symbols instead of repeated literals. They are const, so each
 * value is copied into calling code at compile time; changing one means rebuilding every assembly
 * that uses it.
 */
namespace DataSet
{
    /// <summary>
    /// スキルIDの定数（ID と同じ名前・同じ文字列）
    /// </summary>
    public static class ConfigDef
    {
        /// <summary>
        /// Keep each value identical to its name, since that pairing is the only rule the class
        /// keeps.
        /// </summary>
        public const string AB006 = "AB006";
        public const string AB009 = "AB009";
        public const string AB010 = "AB010";
        public const string AB011 = "AB011";
        public const string AB013 = "AB013";
        public const string AB014 = "AB014";
        public const string AB015 = "AB015";
        public const string AC020 = "AC020";
        public const string AC021 = "AC021";
        public const string AC050 = "AC050";
        public const string SC001 = "SC001";
        public const string SC002 = "SC002";
        public const string SC003 = "SC003";
        public const string SC004 = "SC004";
        public const string SC019 = "SC019";
        public const string SC020 = "SC020";
        public const string SC021 = "SC021";
        public const string SC023 = "SC023";
        public const string SC024 = "SC024";
        public const string SC025 = "SC025";
        public const string SC028 = "SC028";
        public const string SC029 = "SC029";
        public const string SC062 = "SC062";
        public const string SE001 = "SE001";
        public const string SE003 = "SE003";
        public const string SE027 = "SE027";
    }
}
