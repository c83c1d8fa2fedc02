/*
 * Adds adventure progress, route position and the notice queue to the save set. It also has static
 * calls that replace the shared instance and a deserialization hook that narrows flag integers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoreSystem.AdvSystem;

namespace CoreSystem
{
	/// <summary>
	/// ゲームのセーブセット：アドベンチャーとルートの進行（flow担当分）
	/// </summary>
	public partial class GameDataSaveSet
	{
		/// <summary>アドベンチャーの保存データ（回想モード・既読）</summary>
		public AdvDataControlUser advDataControlUser = new AdvDataControlUser();

		/// <summary>ルートの今の位置</summary>
		public RootManagerSaveNode rootNode = new RootManagerSaveNode();

		/// <summary>新しいゲーム：空のセーブセットにする</summary>
		public static void Reset()
		{
			_instance = new GameDataSaveSet();
		}

		/// <summary>読み込んだセーブセットを今のものにする</summary>
		public static void Restore(GameDataSaveSet set)
		{
			// A null set becomes a fresh, empty save set.
			_instance = set ?? new GameDataSaveSet();
		}

		/// <summary>JSON から読んだフラグの整数は long で戻るので、int に収まるものは int に戻す（呼び出し側は (int) で読む）</summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			DataFlagSet flg = this.userControlDataSet.Flg;
			// The keys are copied first so the loop does not enumerate the collection it is
			// writing to.
			foreach (string key in new List<string>(flg.Keys))
			{
				// Only long values within int range change: 5L becomes 5, while 3000000000L stays
				// long.
				if (flg[key] is long && (long)flg[key] >= int.MinValue && (long)flg[key] <= int.MaxValue)
				{
					flg[key] = (int)(long)flg[key];
				}
			}
		}
	}

	/// <summary>
	/// ユーザー制御データ：お知らせの待ち行列（flow担当分）
	/// </summary>
	public partial class UserControlDataSet
	{
		/// <summary>お知らせの待ち行列</summary>
		public InformationCutinQueueDataQueue DialogQueue = new InformationCutinQueueDataQueue();
	}
}
