/*
 * Acts as a coroutine wait that ends at a real-time deadline, or ends once the caller's predicate
 * turns false. A left click ends it at once and runs the skip callback a single time.
 */
using System;
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// 飛ばせる待ち。seconds 秒（負なら while が真の間）待つ。左クリックで待ちを飛ばし、その時 onSkip を呼ぶ。
	/// </summary>
	public class WaitForSecondsSkip : CustomYieldInstruction
	{
		private readonly float _end;
		private readonly Func<bool> _while;
		private readonly Action _onSkip;
		private bool _done;

		public WaitForSecondsSkip(float seconds, Func<bool> whileFunc = null, Action onSkip = null)
		{
			// -1 marks predicate mode, since any real deadline computed here is at least
			// realtimeSinceStartup and so non-negative.
			this._end = (seconds >= 0f) ? Time.realtimeSinceStartup + seconds : -1f;
			this._while = whileFunc;
			this._onSkip = onSkip;
		}

		/// <summary>飛ばされたか</summary>
		public bool isSkip { get; private set; }

		public override bool keepWaiting
		{
			get
			{
				if (this._done)
				{
					return false;
				}
				if (Input.GetMouseButtonDown(0))
				{
					this.isSkip = true;
					this._done = true;
					if (this._onSkip != null)
					{
						this._onSkip();
					}
					return false;
				}
				bool wait = (this._end >= 0f) ? Time.realtimeSinceStartup < this._end : (this._while != null && this._while());
				// _done latches the finished state, so later polls return false without checking
				// the time or clicks again.
				this._done = !wait;
				return wait;
			}
		}
	}
}
