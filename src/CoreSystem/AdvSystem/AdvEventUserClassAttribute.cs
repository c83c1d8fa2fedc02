using System;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// シナリオの call 行が呼ぶ関数を持つクラスの印（AdvEventUserBase の派生に付ける）
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class AdvEventUserClassAttribute : Attribute
	{
	}
}
