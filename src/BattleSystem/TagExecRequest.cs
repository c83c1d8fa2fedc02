namespace BattleSystem;

/// <summary>
/// BattleControl.procWaitSwitch に入れる処理要求(0:現在の battleProc の処理を実行してタグを作る)
/// </summary>
public enum TagExecRequest
{
    実行待機 = 0,
}
