/*
 * A debug ScriptableObject whose StartCallBack writes the map state, resources, mission phase and
 * difficulty into UserDataSet.Save and loads the enemy division data set chosen by difficulty.
 * Depending on _loadMode, it then loads either a single map file or a whole mission. After that it
 * resets player units, fills the first six player divisions from the loaded division data at level
 * 1, and enables the rest. Finally it marks four heroines joined, rebuilds enemy divisions from
 * the map header's enemy list, and raises each item's max.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DataSet;
using CoreSystem;
using UnityEngine.Serialization;

namespace MapScene
{
	// ダミーデータの ScriptableObject クラス
	// Project メニューから Create → Example → Create DummyDataScriptableObjects でアセットを作成できます
	[CreateAssetMenu(menuName = "Example/Create DummyDataScriptableObjects")]
	public class DummyDataScriptableObject : DummyDataSetBase
	{

		/// <summary>
		/// The chosen value selects which branch of the switch in StartCallBack runs.
		/// </summary>
		public enum LoadMode
		{
			maps,
			mapdata,
			mission
		}
		[SerializeField]
		private LoadMode _loadMode = LoadMode.mapdata;
		[SerializeField]
		private string _mission = "Test001";

		[SerializeField]
		private string _maps0 = "";
		[SerializeField]
		private string _maps1 = "";

		[SerializeField]
		private string _mapdata = "als001c";


		[SerializeField]
		private int _missionPhase;

		[SerializeField]
		private int _category;



		[SerializeField]
		private int _missions;

		/// <summary>
		/// Difficulty is stored as gameData.difficulty and also selects which LDDivisionDataSet
		/// file is loaded; Difficulty2 is stored as difficulty2.
		/// </summary>
		public int Difficulty = 1;

		public int Difficulty2 = 0;

		[Space(15)]
		public int Food = 999990;

		public int Magic = 999991;

		public int Material = 999992;

		public int Gold = 999993;

		[SerializeField]
		private bool _event;



		// Awake は MonoBehaviour の Awake にあたるメソッド
		void Awake()
		{
		}

		// Start は MonoBehaviour の Start にあたるメソッド
		void Start()
		{
		}

		// Update は MonoBehaviour の Update にあたるメソッド
		void Update()
		{
		}

		// AwakeCallBack は Awake 相当
		public override void AwakeCallBack()
		{
		}

		// StartCallBack は Start 相当
		public override void StartCallBack()
		{
			UserDataSet.Save.mapData.mapstate = UIMapState.first;
			CoreSystem.RootManager.RootManager.isStart = true;

			UserDataSet.Save.forceData.resource[0].now = Food;
			UserDataSet.Save.forceData.resource[1].now = Magic;
			UserDataSet.Save.forceData.resource[2].now = Material;
			UserDataSet.Save.forceData.resource[3].now = Gold;
			UserDataSet.Save.mapData.missionPhase = _missionPhase;

			UserDataSet.Save.gameData.difficulty = Difficulty;
			UserDataSet.Save.gameData.difficulty2 = Difficulty2;
			var ld = UserDataSet.Save.gameData.difficulty;
			UserDataSet.enemyDivisions = CoreSystem.AssetLoad.ReadDataSet<LDDivisionDataSet>( "dataset/LDDivisionDataSet_{0}".Params(ld));
			switch (_loadMode)
			{
				// A new MissionDataSet is built with only map slot 0, the category and provision
				// set. The map header is parsed from the JSON text of asset "mapdatas@" plus
				// _mapdata, and winData is forced to 999.
				case LoadMode.mapdata:
					{
						var missiondata = new MissionDataSet();
						missiondata.mapdata[0] = _mapdata;
						missiondata.category = _category;
						missiondata.provision = 999;
						UserDataSet.Save.gameData.missionData = missiondata;

						var mapHeadData = CoreSystem.BinaryLoad.JsonToObject<MapHeadData>(CoreSystem.AssetLoad.Load<TextAsset>("mapdatas@" + _mapdata).text);
						UserDataSet.Save.mapData.headData = mapHeadData;
						UserDataSet.Save.mapData.headData.winData = 999;
						UserDataSet.Save.mapData.SetMapDataControlOver(mapHeadData.datas, true);
					}
					break;
				case LoadMode.mission:
					// Map data for the current phase is loaded only when that phase's slot in
					// data.mapdata is non-empty, but OnMissionStart runs either way.
					var data = LDMissionDataSet.Instance.Find((a) => a.ident == _mission);
					FunctionSet.Instance.gameloop.SetMission(data);
					//そのフェイズに対応するマップデータを読み込ませる
					if (!string.IsNullOrEmpty(data.mapdata[UserDataSet.Save.mapData.missionPhase]))
					{
						FunctionSet.Instance.gameloop.SetMapdata(UserDataSet.Save.mapData.missionPhase, data);
					}
					FunctionSet.Instance.gameloop.OnMissionStart();
					break;
			}

			// Every player unit starts with standby -1 and release 0, and SetUnit later sets both
			// to 1 for each unit placed into a division.
			for (int i = 0; i < UserDataSet.Save.unitData.player.Count; i++)
			{
				UserDataSet.Save.unitData.player[i].standby = -1;
				UserDataSet.Save.unitData.player[i].release = 0;
			}
			// This loop needs at least six entries in both enemyDivisions and divisions.player.
			// Divisions from index 6 onward are only enabled, with no units assigned.
			for (int i = 0; i < 6; i++)
			{
				var evt = UserDataSet.enemyDivisions[i];
				var tmp = UserDataSet.Save.divisions.player[i];
				CreateDivisionDataTest(tmp, evt);
				// The index copied from the data set by CreateDivisionDataTest is overwritten with
				// the loop position.
				tmp.index = i;
				tmp.enable = true;
				Debug.Log("StartCallBack = " + evt.unique);
			}
			for (int i = 6; i < UserDataSet.Save.divisions.player.Count; i++)
			{
				UserDataSet.Save.divisions.player[i].enable = true;
			}
			// Heroine entries 1 to 4 are marked as joined, and entry 0 is left untouched.
			UserDataSet.Save.heroineData[1].joinedAdv = true;
			UserDataSet.Save.heroineData[2].joinedAdv = true;
			UserDataSet.Save.heroineData[3].joinedAdv = true;
			UserDataSet.Save.heroineData[4].joinedAdv = true;
			CreateDivisionData();

			foreach (var item in UserDataSet.Save.itemData)
			{
				// Max grows by 10 and is then capped at limit; for example, max 95 with limit 99
				// becomes 99.
				item.max += 10;
				item.max = Math.Min(item.max, item.limit);
			}
		}
		// LoadCallBack は DataSet.SaveData をロードした場合はこちらが呼ばれます
		public override void LoadCallBack()
		{
		}


		/// <summary>
		/// Builds a division with id "e" plus a four-digit index and six consecutive unit indexes
		/// starting at n, then advances n. For example, i=7 and n=12 give id "e0007", divs 12 to
		/// 17, and n=18.
		/// </summary>
		public DivisionData dummytest(int i, ref int n, int dm)
		{
			var d = new DivisionData()
			{
				index = i,
				id = "e" + (i).ToString("0000"),
				dominion = dm,
				leader = 0
			};
			d.divs = new List<int>{
				n,
				n + 1,
				n + 2,
				n + 3,
				n + 4,
				n + 5
			};
			n += 6;
			return d;
		}
		/// <summary>
		/// 敵師団編成
		/// </summary>
		public void CreateDivisionData()
		{
			// Both enemy lists are cleared first, and only non-empty entries in headData.enemys
			// create a division.
			var enemys = UserDataSet.Save.mapData.headData.enemys;
			UserDataSet.Save.divisions.enemy.Clear();
			UserDataSet.Save.unitData.enemy.Clear();
			for (int i = 0; i < enemys.Count; i++)
			{
				if (!string.IsNullOrEmpty(enemys[i]))
				{
					UserDataSet.Save.divisions.CreateDivisionData(-1, enemys[i], 0, true);
				}
			}
		}
		/// <summary>
		/// スタート用敵師団編成（暫定）
		/// </summary>
		public void CreateDivisionDataTest(DataSet.DivisionData DD, DivisionDataSet dds)
		{
			DD.force = dds.force;
			DD.leader = dds.leader;
			DD.dominion = dds.dominion;
			DD.index = dds.index;
			DD.unique = dds.unique;
			DD.position = -1;
			SetUnit(DD, dds, 1);
		}
		private void SetUnit(DataSet.DivisionData div, DivisionDataSet dds, int lv)
		{
			// dds.divs must be at least as long as div.divs. When no player unit matches an id,
			// div.divs[k] keeps its previous value.
			for (int k = 0; k < div.divs.Count; k++)
			{
				var ud = UserDataSet.Save.unitData.player.Find(a => a.id == dds.divs[k].id);
				if (!ud.IsNull())
				{
					// lv 1 from CreateDivisionDataTest gives SetExp(2), and the status is
					// recalculated before the unit is placed.
					ud.levelData.SetExp(1 + lv);
					ud.CalcStatus();

					// The division slot stores the unit's index in the player unit list, not its
					// id.
					div.divs[k] = UserDataSet.Save.unitData.player.FindIndex(a => a.id == ud.id);
					Debug.Log("師団 [" + div.unit[k].id + "](" + div.unit[k].unitDatas.id + ")" + "SetUnit.end = " + div.unit[k].id + " /Division No=" + div.unit[k].division + " /Location=" + div.unit[k].location + " [" + div.unit[k].unique + "]");

					ud.release = 1;
					ud.standby = 1;//これってあり？
				}
			}
			// FullAll runs once, and runs a second time only if HP is still 0.
			div.FullAll();

			if (div.HP == 0)
			{
				div.FullAll();
			}
		}

		/// <summary>
		/// These overrides only defer to the base implementation.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override string ToString()
		{
			return base.ToString();
		}
	}
}
