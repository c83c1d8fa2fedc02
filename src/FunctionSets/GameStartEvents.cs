/*
 * ゲーム開始時に実行される関数郡。
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CustomVariables;

namespace FunctionSets
{
    public partial class GameStartEvents : FunctionSetBase
    {
        public GameStartEvents()
            : base()
        {
        }

        /// <summary>
        /// デウスモードが有効かどうかチェック
        /// </summary>
        public bool GetGameSettingDeusMode()
        {
            // Stays false when the key is absent; if the stored value is not a boxed bool, the
            // unboxing cast below throws InvalidCastException.
            bool flg = false;

            // ゲーム設定画面でデウスモードが有効にされているか
            if (_Flg.ContainsKey("unitUnchanging"))
            {
                flg = (bool)_Flg["unitUnchanging"];
            }
            return flg;
        }

        /// <summary>
        /// トルーエンドへ進むフラグが立っているかどうか
        /// </summary>
        public bool GetGameSettingTrueClear()
        {
            // Each of the three flags defaults to false when its key is missing, so a missing key
            // never makes the result true.
            bool lEnd = false;
            bool cEnd = false;
            bool tEnd = false;
            if (_sFlg.ContainsKey("sysClearLaw"))
            {
                lEnd = (bool)_sFlg["sysClearLaw"];
            }
            if (_sFlg.ContainsKey("sysClearChaos"))
            {
                cEnd = (bool)_sFlg["sysClearChaos"];
            }
            if (_sFlg.ContainsKey("sysClearTrue"))
            {
                tEnd = (bool)_sFlg["sysClearTrue"];
            }
            // True as soon as any one of the three stored flags is set.
            return lEnd || cEnd || tEnd;
        }
        /// <summary>
        /// Reads the clear count from the user's game data rather than the flag tables; any
        /// positive count gives true.
        /// </summary>
        public bool GetGameSettingTrueClear2()
        {
            return _user.gameData.clear > 0;
        }

        /// <summary>
        /// ナイトメアへ進むフラグが設定さているか
        /// </summary>
        public bool GetGameSettingNightMare()
        {
            // Defaults to 0 when the key is absent, so without the key the result is false.
            int max = 0;
            if (_sFlg.ContainsKey("sysClearMaxDiff"))
            {
                max = (int)_sFlg["sysClearMaxDiff"];
            }
            // A stored maximum of 4 or higher returns true, e.g. 3 gives false and 5 gives true.
            return max >= 4;
        }

        /// <summary>
        /// 各難易度において狂化が使えるかどうかチェック
        /// </summary>
        public int GetGameSettingBerserkCheck(int d, int n)
        {
            // Caps the difficulty d by case n: cases 0 and 1 always give 0, and cases 2 to 4 clamp
            // d to 2, 3 or 4. For example, n=3 and d=5 give 3, while n=3 and d=1 give 1. Any n
            // outside 0 to 4 returns d unchanged.
            int dif = d;
            switch (n)
            {
                case 0: // マーリン
                    dif = 0;
                    break;
                case 1: // 清国黄巾
                    dif = 0;
                    break;

                case 2: // スカルマギ
                    dif = (d > 2) ? 2 : d;
                    break;
                case 3: // モードレッド
                    dif = (d > 3) ? 3 : d;
                    break;
                case 4: // ナーサリー
                    dif = (d > 4) ? 4 : d;
                    break;
            }
            return dif;
        }

        /// <summary>
        /// セイバー系狂化の解放チェック
        /// </summary>
        public bool GetGameSettingBerserkOpen(int n)
        {
            bool flg = false;
            int max = 0;
            // The stored maximum defaults to 0, so without the key only cases 0 to 4 unlock.
            if (_sFlg.ContainsKey("sysClearMaxBerserk"))
            {
                max = (int)_sFlg["sysClearMaxBerserk"];
            }

            // Cases 0 to 4 are always open. Case 5 needs a stored maximum of at least 4, and case
            // 6 needs at least 5. Cases 7 to 9, and any n not listed, stay false.
            switch (n)
            {
                case 0: // マーリン
                    flg = true;
                    break;
                case 1: // 清国黄巾
                    flg = true;
                    break;

                case 2: // スカルマギ
                    flg = true;
                    break;
                case 3: // モードレッド
                    flg = true;
                    break;
                case 4: // ナーサリー
                    flg = true;
                    break;

                case 5: // 去勢セイバー
                    flg = (max >= 4);
                    break;
                case 6: // 獅子？セイバー
                    flg = (max >= 5);
                    break;

                case 7: // りこりすセイバー
                    flg = false;
                    break;
                case 8: // おままセイバー
                    flg = false;
                    break;
                case 9: // カリバーセイバー
                    flg = false;
                    break;
            }
            return flg;
        }

        /// <summary>
        /// セイバー系狂化が使用可能な難易度か返す
        /// </summary>
        public bool GetGameSettingBerserk(int n, int dif)
        {
            bool flg = false;
            // Each case n has a minimum difficulty, and a dif at or above it returns true. For
            // example, n=3 with dif=2 gives false and with dif=3 gives true. An n outside 0 to 9
            // gives false.
            switch (n)
            {
                case 0: // マーリン
                    flg = true;
                    break;
                case 1: // 清国黄巾
                    flg = (dif >= 2);
                    break;
                case 2: // スカルマギ
                    flg = (dif >= 2);
                    break;
                case 3: // モードレッド
                    flg = (dif >= 3);
                    break;
                case 4: // ナーサリー
                    flg = (dif >= 4);
                    break;

                // EXイベント
                case 5: // 去勢セイバー
                case 6: // 獅子？セイバー
                case 7: // りこりすセイバー
                case 8: // おままセイバー
                case 9: // カリバーセイバー
                    // The five cases falling through to here share a single threshold of
                    // difficulty 5.
                    flg = (dif >= 5);
                    break;
            }
            return flg;
        }
    }
}
