/*
 * Shares one skill-class list across all SkillDataControl instances, built lazily.
 * IgnoreDataMember keeps it out of serialized data.
 */
using System.Runtime.Serialization;

namespace SkillConfig
{
    /// <summary>
    /// スキルデータ管理：スキルクラス一覧
    /// </summary>
    public partial class SkillDataControl
    {
        /// <summary>
        /// SkillClassSetupAttribute の付いた全スキルクラスの一覧。
        /// 作成時に全アセンブリを走査するので、初回参照時に一度だけ作り全インスタンスで共有する。
        /// </summary>
        [IgnoreDataMember]
        private static SkillListControl _skillListC;
        /// <summary>
        /// Built on the first read rather than when the type loads.
        /// </summary>
        [IgnoreDataMember]
        protected static SkillListControl skillListC { get { return _skillListC = _skillListC ?? new SkillListControl(); } }
    }
}
