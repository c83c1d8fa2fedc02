namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// ルートのノードの種類
	/// </summary>
	public enum SCENETYPE
	{
		/// <summary>場面を持たない（ノードの関数を呼んで次のノードへ）</summary>
		none,
		/// <summary>シーンを読み込む（シーンの画面が ModalGoNode で出口を選んで次のノードへ）</summary>
		SceneName,
		/// <summary>アドベンチャーのシナリオを再生する（終わると次のノードへ）</summary>
		AdvName,
	}
}
