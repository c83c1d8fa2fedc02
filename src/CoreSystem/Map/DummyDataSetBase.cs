using UnityEngine;

namespace CoreSystem
{
	/// <summary>
	/// ダミーデータのアセットの基底：シーンを直接起動した時、起動役が AwakeCallBack / StartCallBack を呼ぶ。
	/// セーブデータをロードした時は LoadCallBack。
	/// </summary>
	public abstract class DummyDataSetBase : ScriptableObject, CoreSystem.RootManager.IGameStarterCallback
	{
		/// <summary>Awake 相当</summary>
		public abstract void AwakeCallBack();

		/// <summary>Start 相当</summary>
		public abstract void StartCallBack();

		/// <summary>セーブデータをロードした場合</summary>
		public abstract void LoadCallBack();
	}
}
