/*
 * Scales a child bar's x to now/max clamped to 0..1, keeping its y and z scale.
 */
using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// 体力の棒。棒（bar）の横幅を 今/最大 の割合にする。
	/// </summary>
	public class LifeBarExpander : MonoBehaviour
	{
		[SerializeField]
		[SetComponent("bar")]
		private Transform _bar;

		/// <summary>今の割合（0..1）</summary>
		public float rate { get; private set; }

		public void SetLife(int now, int max)
		{
			// A max of 0 or less gives 0, so there is no division by zero. For example, 30/120
			// gives 0.25, 150/100 clamps to 1, and a negative now gives 0.
			this.rate = (max > 0) ? Mathf.Clamp01((float)now / max) : 0f;
			if (this._bar != null)
			{
				Vector3 s = this._bar.localScale;
				this._bar.localScale = new Vector3(this.rate, s.y, s.z);
			}
		}
	}
}
