namespace CoreSystem
{
	/// <summary>
	/// モーダル化した時、OnOpen を1フレーム遅らせて始める画面の印
	/// （Start で自分をモーダル化する画面が、他のコンポーネントの Start を待つため）。
	/// </summary>
	public interface IModalStartDelay
	{
	}
}

/// <summary>CoreSystem.IModalStartDelay のグローバル名</summary>
public interface IModalStartDelay : CoreSystem.IModalStartDelay
{
}
