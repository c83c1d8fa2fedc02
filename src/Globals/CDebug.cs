/*
 * Writes debug output to the Unity console, with an optional category prefix. Logx writes only
 * while the global debug level is above 0. It formats with string.Format only when arguments are
 * given, so a message with braces but no arguments prints as written. SysError always writes, as
 * an error. The nested CDEnum mirrors the global enum, so callers can write CDebug.CDEnum.BTL or
 * reach it through derived classes such as Utility.
 */
using System;
using UnityEngine;

/// <summary>ログの分類</summary>
public enum CDEnum { BTL, DATASET, SKILL, MAP, GAME }

/// <summary>
/// デバッグログ出力
/// Logx はデバッグレベル(CoreSystem.GameDatas.debugLevel)が 0 より大きいときだけ出力する。
/// SysError は常に出力する。
/// </summary>
public class CDebug : CDebugMessage.CDebugForms
{
    /// <summary>
    /// CDebug.CDEnum.BTL / Utility.CDEnum.SKILL / using static CDebugMessage.CDebug.CDEnum の書式：値は global::CDEnum
    /// </summary>
    public static class CDEnum
    {
        public const global::CDEnum BTL = global::CDEnum.BTL;
        public const global::CDEnum DATASET = global::CDEnum.DATASET;
        public const global::CDEnum SKILL = global::CDEnum.SKILL;
        public const global::CDEnum MAP = global::CDEnum.MAP;
        public const global::CDEnum GAME = global::CDEnum.GAME;
    }

    protected CDebug() { }

    /// <summary>出力するか：デバッグレベルが 0 のときは出さない</summary>
    private static bool IsOutput { get { return CoreSystem.GameDatas.debugLevel > 0; } }

    /// <summary>分類付きログ（args があれば書式として展開）</summary>
    public static void Logx(global::CDEnum type, string message, params object[] args)
    {
        // The level is checked first, so no formatting happens while logging is off.
        if (!IsOutput) return;
        // The enum name forms the prefix. Type SKILL with "hit {0}" and 3 prints "[SKILL] hit 3".
        Debug.Log("[" + type + "] " + Format(message, args));
    }

    /// <summary>分類なしログ</summary>
    public static void Logx(string message, params object[] args)
    {
        if (!IsOutput) return;
        Debug.Log(Format(message, args));
    }

    /// <summary>内部状態の異常</summary>
    public static void SysError(string message)
    {
        Debug.LogError("[SysError] " + message);
    }

    private static string Format(string message, object[] args)
    {
        return args == null || args.Length == 0 ? message : string.Format(message, args);
    }

    /// <summary>using static CDebug.CDebugger; で Logx を読む書式</summary>
    public static class CDebugger
    {
        /// <summary>
        /// Forwards unchanged, so the debug-level check still applies.
        /// </summary>
        public static void Logx(global::CDEnum type, string message, params object[] args) { CDebug.Logx(type, message, args); }
    }
}
