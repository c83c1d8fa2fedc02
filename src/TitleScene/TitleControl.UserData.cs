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

		/// <summary>新しいゲームの初めの軍団の師団の数（マップの自軍の師団 p0000..p0003）</summary>
		private const int ARMY_DIVISIONS = 4;

		/// <summary>新しいゲームの状態を作る</summary>
		private void CreateNewGame()
		{
			// CreateNewGameData replaces UserDataSet.Save with a new instance, so it must run
			// before CreateFirstArmy, which writes into it.
			CreateNewGameData();
			CreateFirstArmy();
		}

		/// <summary>
		/// 初めの軍団：DummyDataScriptableObject.StartCallBack のとおり、資源とアイテム（各 10 個、上限まで）を持ち、ユニットは全て解放済で雇用前、
		/// マップが置く自軍の師団（p0000..）に軍団表（難易度 1）の自軍側の先頭の行のユニットを置き（雇用中・編成中）、師団は全て行動できる。
		/// 置かれないユニットはシナリオの加入（AdvEventUser.AddSlgUnit）か雇用（EmployFunction.OnCreateUnit）で軍に入る（シーンを直接起動した時は DummyData が作る）
		/// </summary>
		public static void CreateFirstArmy()
		{
			UserDataSet save = UserDataSet.Save;
			int[] resources = { 999990, 999991, 999992, 999993 };
			for (int i = 0; i < resources.Length; i++)
			{
				save.forceData.resource[i].now = resources[i];
			}
			foreach (UnitData ud in save.unitData.player)
			{
				ud.standby = -1;
				ud.release = 0;
			}
			LDDivisionDataSet army = AssetLoad.ReadDataSet<LDDivisionDataSet>("dataset/LDDivisionDataSet_1");
			for (int i = 0; i < ARMY_DIVISIONS; i++)
			{
				// Assumes the player divisions and the army table both have at least
				// ARMY_DIVISIONS entries.
				save.divisions.CreateDivisionDataTest(save.divisions.player[i], army[i]);
				save.divisions.player[i].index = i;
				save.divisions.player[i].SetStandby(1);
			}
			FunctionSet.Instance.division.UnLockDivision(true);
			foreach (ItemData item in save.itemData)
			{
				// Capped at limit, e.g. max 5, limit 10 gives 10, not 15.
				item.max = System.Math.Min(item.max + 10, item.limit);
			}
		}

		/// <summary>新しいゲーム：ユニット・ヒロイン・所持アイテムを定義表から作り、フラグとルートの位置を空にする（シーンを直接起動した時も GameStarter が呼ぶ）</summary>
		public static void CreateNewGameData()
		{
			// ゲーム開始時の設定（GameStartEvents）：ユニット不変（デウスモード）の設定は前のゲームから引き継ぐ
			bool deus = FunctionSet.Instance.gamestart.GetGameSettingDeusMode();
			UserDataSet save = new UserDataSet();
			save.unitData.CreateUnitData(LDUnitDataSet.Instance);
			save.heroineData.Set(LDHeroineDataSet.Instance);
			save.itemData.Set(LDItemDataSet.Instance);
			UserDataSet.Save = save;
			// The deus setting is read before this reset and written back after it, so it carries
			// over into the new game.
			GameDataSaveSet.Reset();
			GameDataSaveSet.Instance.userControlDataSet.Flg["unitUnchanging"] = deus;
			GameDatas.isLoaded = false;
		}

		/// <summary>セーブがあるか</summary>
		private static bool HasSaveData()
		{
			return LastSlot() >= 0;
		}

		/// <summary>最後のセーブを読む</summary>
		private static bool LoadLastSave()
		{
			return GameDatas.LoadUserDatas(LastSlot());
		}

		/// <summary>最後に書いたセーブの枠（無ければ -1）</summary>
		private static int LastSlot()
		{
			int slot = -1;
			System.DateTime last = System.DateTime.MinValue;
			for (int i = 0; i < SAVE_SLOT_MAX; i++)
			{
				string path = GameDatas.GetSaveFilePath(i);
				// Strict less-than keeps the lower slot when two write times are equal; missing
				// files are skipped, so -1 remains when no save exists.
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
