/// <summary>
/// DataSetDef：勢力・編成側・属性ID・難易度の定義（呼び出し側が読む名前）
/// </summary>
public partial class DataSetDef
{
    /// <summary>勢力：自軍（PLYER_DOMINION の別名） / 敵軍（ENUM_DOMINION の 敵軍勢力）</summary>
    public static readonly int
    DOMINION_PLAYER = PLYER_DOMINION,
    DOMINION_ENEMY = (int)ENUM_DOMINION.敵軍勢力;

    /// <summary>編成の側：自軍 / 敵軍、側の数（PARTY_PLAYER..PARTY_ENEMY）</summary>
    public const int
    PARTY_PLAYER = 0,
    PARTY_ENEMY = 1,
    PARTY_MAX_PART = 2;

    /// <summary>
    /// 属性ID（ENUM_DIVINE と同じ並び：火, 水, 風, 土, 光, 闇）。
    /// 対立は fire⇔wind, rawOut⇔complexDivine, light⇔dark。
    /// rawOut / complexDivine を 水 / 土 に当てたのは並びからの選択（コードは対の関係しか読まない）。
    /// </summary>
    public enum EDivineID
    {
        fire = ENUM_DIVINE.火,
        rawOut = ENUM_DIVINE.水,
        wind = ENUM_DIVINE.風,
        complexDivine = ENUM_DIVINE.土,
        light = ENUM_DIVINE.光,
        dark = ENUM_DIVINE.闇
    }

    /// <summary>難易度（gameData.difficulty と比べる：ENUM_DIFFICULTY の6段階と同じ並び）</summary>
    public enum ENUM_GAMEDATASET_DIFFICULTY { TUTORIAL, EASY, NORMAL, HARD, VERYHARD, HARDCORE }

    /// <summary>ゲームモード（FORMER：通常モード）</summary>
    public enum ENUM_GAMEDATASET_GAME_MODE { FORMER, LATTER }

    /// <summary>
    /// 勢力の資源（forceData.resource の添字。FORCEDATA_RESOURCE = 予算と同じ並びで6項目）。
    /// 城壁は最後（予算の 軍事）の枠：コードは 城壁 しか読まないための選択。
    /// </summary>
    public enum ENUM_RESOURCE { 食料, 魔力, 資材, 資金, 医学, 城壁 }
}
