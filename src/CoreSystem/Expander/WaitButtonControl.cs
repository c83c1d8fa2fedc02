using UnityEngine;

namespace CoreSystem.Expander
{
	/// <summary>
	/// 戦闘の待機ボタン（BattleControl が持つだけで、呼ぶ物は無い）。
	/// </summary>
	public class WaitButtonControl : MonoBehaviour
	{
	}
}
