/*
 * A coroutine wait that continues while func returns true, cut off by a real-time limit when
 * seconds is zero or more.
 */
using System;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// 条件が成り立つ間待つ。seconds が 0 以上ならその秒数(実時間)で打ち切る(-1 なら条件だけで待つ)。
    /// </summary>
    public class WaitForSecondsSkipFunc : CustomYieldInstruction
    {
        private readonly float _limit;

        private readonly Func<bool> _func;

        public WaitForSecondsSkipFunc(float seconds, Func<bool> func)
        {
            _limit = seconds < 0f ? -1f : Time.realtimeSinceStartup + seconds;
            _func = func;
        }

        public override bool keepWaiting
        {
            get
            {
                if (_limit >= 0f && Time.realtimeSinceStartup >= _limit)
                {
                    return false;
                }
                // The limit is checked first. With no func, it waits out the limit, or ends at
                // once when seconds is -1.
                return _func == null ? _limit >= 0f : _func();
            }
        }
    }
}
