/*
 * Keeps a unit's battle skill working values as int lists laid out in pairs. The J001–J007 group
 * adds counts and records, per count, which unit index supplied it. Tactics status lists are reset
 * and recombined. Tribe, special and status tables are written at pair offsets. Calc properties
 * are read, cleared or reduced by name through reflection. InitJ001007 and InitTacticsData reset
 * the state that SetJ001007 and TacticsStatusCalc later build on.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace DataSet
{
	public partial class BattleSkillWork : BSW
	{
		/// <summary>
		/// Resets nine Calc lists with 代入 and zero, including CalcJ023 and CalcJ024, which
		/// SetJ001007 never adds to; the CalcJxxxUnit lists are not touched here.
		/// </summary>
		public void InitJ001007()
		{
			DataSetDef.SetList2Val(this.CalcJ001, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.CalcJ002, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.CalcJ003, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.CalcJ004, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.CalcJ005, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.CalcJ006, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.CalcJ007, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.CalcJ023, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.CalcJ024, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
		}

		/// <summary>
		/// dat needs at least seven entries, one per list from CalcJ001 to CalcJ007; an entry of
		/// zero or below leaves its list alone.
		/// </summary>
		public void SetJ001007(List<int> dat, int index)
		{
			if (dat[0] > 0)
			{
				DataSetDef.SetList2Val(this.CalcJ001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					dat[0],
					0
				});
				// The unit list gets index once per counted point, so dat[0] = 3 for unit 4
				// appends 4, 4, 4 and CalcJ001Unit's length follows the running total.
				for (int i = 0; i < dat[0]; i++)
				{
					this.CalcJ001Unit.Add(index);
				}
			}
			if (dat[1] > 0)
			{
				DataSetDef.SetList2Val(this.CalcJ002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					dat[1],
					0
				});
				for (int j = 0; j < dat[1]; j++)
				{
					this.CalcJ002Unit.Add(index);
				}
			}
			if (dat[2] > 0)
			{
				DataSetDef.SetList2Val(this.CalcJ003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					dat[2],
					0
				});
				for (int k = 0; k < dat[2]; k++)
				{
					this.CalcJ003Unit.Add(index);
				}
			}
			if (dat[3] > 0)
			{
				DataSetDef.SetList2Val(this.CalcJ004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					dat[3],
					0
				});
				for (int l = 0; l < dat[3]; l++)
				{
					this.CalcJ004Unit.Add(index);
				}
			}
			if (dat[4] > 0)
			{
				DataSetDef.SetList2Val(this.CalcJ005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					dat[4],
					0
				});
				for (int m = 0; m < dat[4]; m++)
				{
					this.CalcJ005Unit.Add(index);
				}
			}
			if (dat[5] > 0)
			{
				DataSetDef.SetList2Val(this.CalcJ006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					dat[5],
					0
				});
				for (int n = 0; n < dat[5]; n++)
				{
					this.CalcJ006Unit.Add(index);
				}
			}
			if (dat[6] > 0)
			{
				DataSetDef.SetList2Val(this.CalcJ007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					dat[6],
					0
				});
				for (int p = 0; p < dat[6]; p++)
				{
					this.CalcJ007Unit.Add(index);
				}
			}
		}

		/// <summary>
		/// Returns true as soon as any index in indexList appears in any of the seven unit lists;
		/// an empty indexList gives false.
		/// </summary>
		public bool CheckIndexJ001007(List<int> indexList)
		{
			bool result = false;
			for (int i = 0; i < indexList.Count; i++)
			{
				if (this.CalcJ001Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (this.CalcJ002Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (this.CalcJ003Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (this.CalcJ004Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (this.CalcJ005Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (this.CalcJ006Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
				if (this.CalcJ007Unit.FindIndex((int a) => a == indexList[i]) > -1)
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Derived flags like this are excluded from serialization and only test whether the first
		/// value is positive.
		/// </summary>
		[IgnoreDataMember]
		public bool CHECK_J030
		{
			get
			{
				return this.CalcJ030[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_M046
		{
			get
			{
				return this.CalcM046[0] > 0;
			}
		}

		[IgnoreDataMember]
		public bool CHECK_M048
		{
			get
			{
				return this.CalcM048[0] > 0;
			}
		}

		/// <summary>
		/// Call after divTacticsStatusAdd or divTacticsStatusSub change, since divTacticsStatus is
		/// rebuilt from both with 減算 and nothing else refreshes it.
		/// </summary>
		public void TacticsStatusCalc()
		{
			this.divTacticsStatus = DataSetDef.SetList2List(this.divTacticsStatusAdd, this.divTacticsStatusSub, DataSetDef.ENUM_SETPOWVAL.減算);
		}

		/// <summary>
		/// All three lists get the BATTLESKILLWORK_DIVTACTICSSTATUS length with zeros, then the
		/// field-level tactics values are reset too.
		/// </summary>
		public void InitTacticsData()
		{
			DataSetDef.SetList2Val(this.divTacticsStatus, DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.divTacticsStatusAdd, DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			DataSetDef.SetList2Val(this.divTacticsStatusSub, DataSetDef.BATTLESKILLWORK_DIVTACTICSSTATUS, 0, DataSetDef.ENUM_SETPOWVAL.代入, 0);
			this.InitTacticsFieldStatus();
		}

		public void InitTacticsFieldStatus()
		{
			this.divTacticsD001 = DataSetDef.NULL;
			this.divTacticsD002 = DataSetDef.NULL;
			this.divTacticsD003 = DataSetDef.NULL;
			this.divCure = 0;
			this.divTacticsForce = 0;
		}

		public void SetTribePowVal(List<int> tribeList, string tribeStr, int pow, int val)
		{
			// The list must hold exactly one pow/val pair per tribe name; the tribe at position k
			// is written at offsets 2k and 2k+1.
			if (tribeList != null && tribeList.Count == DataSetDef.STR_TRIBE.Count * 2)
			{
				DataSetDef.SetList2Val(tribeList, 2, DataSetDef.STR_TRIBE.FindIndex((string a) => a == tribeStr) * 2, DataSetDef.ENUM_SETPOWVAL.代入, new int[]
				{
					pow,
					val
				});
			}
		}

		public void SetSpecialPowVal(List<int> specialList, string specialStr, int pow, int val)
		{
			if (specialList != null && specialList.Count == DataSetDef.STR_SPECIAL.Count * 2)
			{
				// Matching the entry at position 21 applies pow and val with 加算 to every pair in
				// the list instead of to a single one.
				if (specialStr == DataSetDef.STR_SPECIAL[21])
				{
					for (int i = 0; i < specialList.Count; i += 2)
					{
						DataSetDef.SetList2Val(specialList, 2, i, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
						{
							pow,
							val
						});
					}
					return;
				}
				DataSetDef.SetList2Val(specialList, 2, DataSetDef.STR_SPECIAL.FindIndex((string a) => a == specialStr) * 2, DataSetDef.ENUM_SETPOWVAL.加算, new int[]
				{
					pow,
					val
				});
			}
		}

		public void CalcStatusPowVal(List<int> statusList, DataSetDef.ENUM_STATUS statusType, DataSetDef.ENUM_SETPOWVAL setMode, int pow, int val)
		{
			// statusType's int value picks the pair, so a value of 3 writes pow at offset 6 and
			// val at offset 7 using the caller's setMode.
			if (statusList != null && statusList.Count > (int)statusType * 2)
			{
				DataSetDef.SetList2Val(statusList, 2, (int)statusType * 2, setMode, new int[]
				{
					pow,
					val
				});
			}
		}

		public void CheckFriendlyAttackCalcI029()
		{
			// A larger CalcI029[0] lowers rate, so the chance of setting the flag shrinks as that
			// value grows.
			int rate = DataSetDef.RATE100 - this.CalcI029[0];
			// The flag is reset before each roll so it only reports the outcome of this call.
			DataSetDef.SetList2Val(this.CalcI029_2, 2, 0, DataSetDef.ENUM_SETPOWVAL.代入, DataSetDef.MIN_BATTLESKILLWORK_I029);
			CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
			{
				"CalcI029[0] = ",
				this.CalcI029[0],
				"  rate = ",
				rate
			}), Array.Empty<object>());
			if (this.CalcI029[0] > 0 && rate > 0 && rate > DataSetDef.Rand100())
			{
				this.CalcI029_2[0] = 1;
				CDebug.Logx(CDEnum.DATASET, "フレンドリーアタック  CalcI029_2[0] = " + this.CalcI029_2[0], Array.Empty<object>());
			}
		}

		protected List<int> AddC002003(List<int> targetList)
		{
			List<int> list = DataSetDef.SetInitialize<int>(2, 0);
			// Raises each value by a percentage using integer division: 50 with 20 gives 50 * 20 /
			// 100 + 50 = 60, and 7 with 15 gives 1 + 7 = 8.
			list[0] = targetList[0] * this.CalcC002003[0] / 100 + targetList[0];
			list[1] = targetList[1] * this.CalcC002003[1] / 100 + targetList[1];
			return list;
		}

		public void ClearSelect(string skillId)
		{
			string name = "Calc";
			// The property is found by joining "Calc" and skillId, so "J001" reaches CalcJ001; an
			// unknown id makes GetProperty return null and the later calls throw.
			PropertyInfo property = typeof(BattleSkillWork).GetProperty(name + skillId);
			List<int> value = new List<int>
			{
				0,
				0
			};
			List<int> list = (List<int>)property.GetValue(this, null);
			CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
			{
				"****** ClearSelect() ******     ",
				name,
				skillId,
				"[0] = ",
				list[0]
			}), Array.Empty<object>());
			// A new two-zero list is set; the old list is only read for the log.
			property.SetValue(this, value, null);
		}

		public void SubSelect(string skillId, List<int> val)
		{
			string name = "Calc";
			PropertyInfo property = typeof(BattleSkillWork).GetProperty(name + skillId);
			List<int> list = (List<int>)property.GetValue(this, null);
			CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
			{
				"****** SubSelect()  val = ",
				val,
				" ******     ",
				name,
				skillId,
				"[0] = ",
				list[0],
				"  [1] = ",
				list[1]
			}), Array.Empty<object>());
			// Subtracts each value but stops at zero: [5, 3] minus [7, 1] becomes [0, 2].
			list[0] = ((val[0] > list[0]) ? 0 : (list[0] - val[0]));
			list[1] = ((val[1] > list[1]) ? 0 : (list[1] - val[1]));
			property.SetValue(this, list, null);
			CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
			{
				"****** SubSelect()  減算後 ******     ",
				name,
				skillId,
				"[0] = ",
				list[0],
				"  [1] = ",
				list[1]
			}), Array.Empty<object>());
		}

		public List<int> GetSelect(string skillId)
		{
			List<int> list = DataSetDef.SetInitialize<int>(2, 0);
			string name = "Calc";
			// The list created just above is replaced by the property's current value, which is
			// what gets returned.
			list = (List<int>)typeof(BattleSkillWork).GetProperty(name + skillId).GetValue(this, null);
			CDebug.Logx(CDEnum.DATASET, string.Concat(new object[]
			{
				"****** GetSelect() ******     ",
				name,
				skillId,
				"[0] = ",
				list[0],
				", ",
				name,
				skillId,
				"[1] = ",
				list[1]
			}), Array.Empty<object>());
			return list;
		}

		public class BTLDefData
		{
			public BTLDefData()
			{
			}
		}

		public class BTLDefDataList
		{
			public BTLDefDataList()
			{
			}
		}

		public class BTLCommand
		{
			public BTLCommand()
			{
			}
		}

		public class AttributeDamageList
		{
			public AttributeDamageList()
			{
			}
		}

		public class NegateSkill
		{
			public NegateSkill()
			{
			}
		}
	}
}
