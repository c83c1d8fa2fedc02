/*
 * Lets a scene run when it is started on its own rather than through the route flow. GameStarter's
 * Awake does nothing once RootManager.isStart is set. Otherwise it creates new-game data and the
 * first mission when no player units exist, loads the difficulty's division table, and calls
 * AwakeCallBack on each IGameStarterCallback in its own scene. Start later calls StartCallBack on
 * the same kind of components, but only after such a direct start.
 */
using UnityEngine;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// シーンを直接起動した時（ルートを通らない時）に状態を作る部品
	/// </summary>
	public interface IGameStarterCallback
	{
		/// <summary>Awake 相当</summary>
		void AwakeCallBack();

		/// <summary>Start 相当</summary>
		void StartCallBack();
	}

	/// <summary>
	/// ゲームの起動役：ルートが始まっていない（シーンを直接起動した）時、シーンの IGameStarterCallback を
	/// Awake で AwakeCallBack、Start で StartCallBack と呼ぶ。シーンの最初のルートに置く。
	/// </summary>
	public class GameStarter : MonoBehaviour
	{
		/// <summary>
		/// Set only in Awake when the route has not started, so Start does nothing in runs driven
		/// by the route.
		/// </summary>
		private bool _direct = false;

		private void Awake()
		{
			if (RootManager.isStart)
			{
				return;
			}
			this._direct = true;
			// タイトルの「はじめから」と同じ新しいゲームの状態（まだ無い時だけ：直接起動したシーンから別のシーンへ移っても続く）
			if (UserDataSet.Save.unitData.player.Count == 0)
			{
				// Reached only when there are no player units, so moving from a directly started
				// scene to another scene keeps the data made earlier.
				TitleScene.TitleControl.CreateNewGameData();
				// ミッション選択と同じく最初のミッションを置く（難易度 3 からの敵の装備はミッションの uid でランクを引く）
				FunctionSet.Instance.gameloop.SetMission(DataSet.LDMissionDataSet.Instance[0]);
			}
			// 難易度の軍団表（マップが読む前に直接起動した戦闘が師団を作る）
			UserDataSet.enemyDivisions ??= AssetLoad.ReadDataSet<DataSet.LDDivisionDataSet>("dataset/LDDivisionDataSet_" + UserDataSet.Save.gameData.difficulty);
			// Callbacks run after the game data and the division table exist. The table is loaded
			// only if none is present; for example, difficulty 3 reads
			// "dataset/LDDivisionDataSet_3".
			foreach (IGameStarterCallback cb in this.Callbacks())
			{
				cb.AwakeCallBack();
			}
		}

		private void Start()
		{
			if (!this._direct)
			{
				return;
			}
			foreach (IGameStarterCallback cb in this.Callbacks())
			{
				cb.StartCallBack();
			}
		}

		private System.Collections.Generic.List<IGameStarterCallback> Callbacks()
		{
			var list = new System.Collections.Generic.List<IGameStarterCallback>();
			// Only components in this object's scene are kept. FindObjectsOfType skips inactive
			// objects by default, so inactive components get no callback.
			foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (mb is IGameStarterCallback && mb.gameObject.scene == this.gameObject.scene)
				{
					list.Add((IGameStarterCallback)mb);
				}
			}
			return list;
		}
	}
}
