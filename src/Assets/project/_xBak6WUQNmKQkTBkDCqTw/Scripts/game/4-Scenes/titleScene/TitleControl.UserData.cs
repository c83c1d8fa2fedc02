using System.IO;
using CoreSystem;
using DataSet;

namespace TitleScene
{
	/// <summary>
	/// タイトル画面：ゲームの状態を作る・読む
	/// </summary>
	public partial class TitleControl
	{
		/// <summary>セーブの枠の数（オートセーブは 100+章、章は 99 まで）。200 とした</summary>
		private const int SAVE_SLOT_MAX = 200;

		/// <summary>新しいゲーム</summary>
		partial void CreateNewGame()
		{
			CreateNewGameData();
		}

		/// <summary>新しいゲーム：ユニット・ヒロインを定義表から作り、フラグとルートの位置を空にする（シーンを直接起動した時も GameStarter が呼ぶ）</summary>
		public static void CreateNewGameData()
		{
			// ゲーム開始時の設定（GameStartEvents）：ユニット不変（デウスモード）の設定は前のゲームから引き継ぐ
			bool deus = FunctionSet.Instance.gamestart.GetGameSettingDeusMode();
			UserDataSet save = new UserDataSet();
			save.unitData.CreateUnitData(LDUnitDataSet.Instance);
			save.heroineData.Set(LDHeroineDataSet.Instance);
			UserDataSet.Save = save;
			GameDataSaveSet.Reset();
			GameDataSaveSet.Instance.userControlDataSet.Flg["unitUnchanging"] = deus;
			GameDatas.isLoaded = false;
		}

		partial void HasSaveData(ref bool saved)
		{
			saved = LastSlot() >= 0;
		}

		partial void LoadLastSave(ref bool loaded)
		{
			loaded = GameDatas.LoadUserDatas(LastSlot());
		}

		/// <summary>最後に書いたセーブの枠（無ければ -1）</summary>
		private static int LastSlot()
		{
			int slot = -1;
			System.DateTime last = System.DateTime.MinValue;
			for (int i = 0; i < SAVE_SLOT_MAX; i++)
			{
				string path = GameDatas.GetSaveFilePath(i);
				if (File.Exists(path) && last < File.GetLastWriteTime(path))
				{
					last = File.GetLastWriteTime(path);
					slot = i;
				}
			}
			return slot;
		}
	}
}
