/*
 * Supplies an overridable pass-through hook for transforming an object, plus two attributes that
 * tag a class with a name string. The two-argument hook forwards to the one-argument hook, which
 * returns its input unchanged, so a subclass may override either form.
 */
using System;

namespace DataSet
{
    /// <summary>
    /// CSVデコード時に1行ごとに呼ばれる前処理・後処理の基底クラス
    /// 前処理 ([CsvPreDecoderEvent]) は1行分の文字列を受け取り文字列を返す。
    /// 後処理 ([CsvPostDecoderEvent]) は1行分のデコード済みオブジェクトを受け取りオブジェクトを返す。
    /// </summary>
    public class CsvPrePostProcessBass
    {
        /// <summary>区切り文字付きの処理 (既定は区切り文字なしの処理へ渡す)</summary>
        public virtual object OnProcess(object obj, char spliter)
        {
            // The separator is dropped here, so a subclass that overrides only the one-argument
            // form still runs when called with a separator.
            return OnProcess(obj);
        }

        /// <summary>区切り文字なしの処理 (既定はそのまま返す)</summary>
        public virtual object OnProcess(object obj)
        {
            return obj;
        }
    }

    /// <summary>
    /// データセット名 (LDxxx) に対する前処理クラスの指定
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CsvPreDecoderEventAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple and Inherited are both false, so a class carries at most one such tag and
        /// a subclass does not pick up its base's tag; the post attribute below follows the same
        /// rules.
        /// </summary>
        public string Name { get; private set; }

        public CsvPreDecoderEventAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// データセット名 (LDxxx) に対する後処理クラスの指定
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class CsvPostDecoderEventAttribute : Attribute
    {
        public string Name { get; private set; }

        public CsvPostDecoderEventAttribute(string name)
        {
            Name = name;
        }
    }
}
