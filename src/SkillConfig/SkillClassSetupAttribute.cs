using System;

namespace SkillConfig
{
    /// <summary>
    /// スキルクラス登録属性
    /// この属性の付いた SkillBase 派生クラスを SkillListControl.SetClassData がリフレクションで集め、
    /// id / 名前 / 型名からスキルを生成できるようにする。
    /// ([SkillClassSetup] / [SkillClassSetup()] / [SkillClassSetupAttribute] のいずれの書き方もこのクラスを指す)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class SkillClassSetupAttribute : Attribute
    {
    }
}
