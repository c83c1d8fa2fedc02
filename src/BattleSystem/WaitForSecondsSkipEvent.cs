/*
 * A coroutine wait that ends on OnSkip or, when seconds is zero or more, at a real-time limit. The
 * constructor hands itself to the caller through handle.
 */
using UnityEngine;

namespace BattleSystem;

/// <summary>
/// OnSkip() が呼ばれるまで待つ。seconds が 0 以上ならその秒数(実時間)で打ち切る。
/// 生成時に自分を呼び出し元の変数に入れ、呼び出し元がその変数から OnSkip() で待ちを解く。
/// </summary>
public class WaitForSecondsSkipEvent : CustomYieldInstruction
{
    private readonly float _limit;

    private bool _skip;

    public WaitForSecondsSkipEvent(float seconds, ref WaitForSecondsSkipEvent handle)
    {
        // Created at real time 10 with seconds 2, the limit is 12. A negative seconds keeps -1 and
        // waits for OnSkip alone.
        _limit = seconds < 0f ? -1f : Time.realtimeSinceStartup + seconds;
        handle = this;
    }

    public void OnSkip()
    {
        _skip = true;
    }

    public override bool keepWaiting
    {
        get
        {
            if (_skip)
            {
                return false;
            }
            return _limit < 0f || Time.realtimeSinceStartup < _limit;
        }
    }
}
