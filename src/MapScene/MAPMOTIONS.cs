namespace MapScene
{
    /// <summary>
    /// マップ演出キューの種類（MapMotionCueControl.QueExec が実行する）
    /// option は各 case が読む順に積む
    /// </summary>
    public enum MAPMOTIONS
    {
        /// <summary>幕を開く (float 待ち, float フェード時間)</summary>
        FrontOpen,
        /// <summary>幕を閉じる</summary>
        FrontClose,
        /// <summary>幕を閉じて待つ (float 待ち, float フェード時間)</summary>
        FrontCloseWait,
        /// <summary>カメラ移動 (Vector3)</summary>
        Camera,
        /// <summary>都市へカメラ (Vector3)</summary>
        CameraTownZoom,
        CameraTown,
        CameraRaw,
        /// <summary>カメラ位置直接 (Vector3)</summary>
        CameraRawPos,
        /// <summary>都市IDへカメラ (int)</summary>
        CameraTownID,
        /// <summary>２都市の間へカメラ (Vector3, Vector3, float 高さ)</summary>
        CameraTownHF,
        CameraPos,
        /// <summary>ユニット出現 (int 都市)</summary>
        Drop,
        /// <summary>ユニット出現 (int 都市ID, int 種類)</summary>
        DropID,
        DropIDAll,
        /// <summary>ユニット消去 (int 都市ID, int[] 師団)</summary>
        UnDropID,
        UnDropIDAll,
        DropShow,
        DropNoWait,
        dropAll,
        /// <summary>位置更新 (int 都市ID)</summary>
        PosUpdate,
        TownUpdate,
        LineUpdate,
        FlagUpdate,
        /// <summary>出撃 (int 都市ID, int[] 師団)</summary>
        Outside,
        Inside,
        /// <summary>ユニット移動 (int 元, int 先, int[] 師団)</summary>
        UnitMove,
        UnitMove2,
        /// <summary>待つ (float 秒)</summary>
        Wait,
        unitwarpout,
        unitwarpin,
        /// <summary>処理を実行 (System.Action)</summary>
        Action,
        /// <summary>ＳＥ (AudioClip)</summary>
        Audio,
        /// <summary>待機表示 (int 除外都市ID, int 除外都市ID)</summary>
        StandbyAll,
        Standby,
        StandbyLock,
        PosUpdateAll,
        PosUpdateStandbyAll,
        enemymove,
    }
}
