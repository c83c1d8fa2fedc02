namespace CoreSystem.Expander
{
	/// <summary>
	/// SimpleListBaseExpander の一行（データを描く）。
	/// </summary>
	public interface ISimpleListExpander
	{
		void OnDrawData(object dat, bool en, int ix);
	}

	/// <summary>
	/// 勲章画面（MedalCanvasControl / MedalCanvasHandler）の印。
	/// </summary>
	public interface MedalCanvasInterface
	{
	}
}
